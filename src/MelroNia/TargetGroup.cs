/*
 * Concrete group that hands out one of its own spots to the next walking AI. Its spots are the
 * active children gathered in Awake or AwakeManual. An optional LinkGroupMustPass on the same
 * object ties it to downstream groups; when that link depends on the next step, fullness, counts
 * and connect checks come from those groups instead of its own spots. GetNextTarget first asks
 * whether the chain is full-and-marked, which marks a spot with IsConnectFull as a side effect.
 * GetEmptyOrMinTarget then prefers marked empty spots, raises the chosen spot's order count and
 * flags it taken.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;

namespace MelroNia
{
    public class TargetGroup : TargetGroupBase
    {
        /// <summary>
        /// This list and the tmp lists below are cleared and refilled inside each call, so their
        /// contents mean nothing between calls.
        /// </summary>
        private List<TargetBase> notFullTargetList = new List<TargetBase>();

        protected bool hasLinkTargetGroup;

        private List<TargetBase> tmpTargetList = new List<TargetBase>();

        private List<TargetBase> tmpEmptyTargetList = new List<TargetBase>();

        private List<TargetBase> tmpMustPassTargetList = new List<TargetBase>();

        private TargetBase curMaxTarget;

        private new void Awake()
        {
            base.Awake();
            InitTargetList();
            // The component on this object replaces whatever was serialized in linkGroupMustPass.
            // DependOnNext stays false when there is no such component.
            linkGroupMustPass = GetComponent<LinkGroupMustPass>();
            hasLinkTargetGroup = linkGroupMustPass != null;
            if (hasLinkTargetGroup)
            {
                DependOnNext = linkGroupMustPass.DependOnNext;
            }
        }

        public override void AwakeManual()
        {
            // A parent area may call AwakeManual before this object's own Awake has run, so
            // _transform is set here before the child scan reads it.
            _transform = this.transform;
            InitTargetList();
        }

        public override int TotalAICount { get { return GetTotalAICount(); } }

        public override int TargetListCount { get { return GetTargetListCount(); } }

        public override TargetBase GetNextTarget()
        {
            TargetBase result = null;
            // Only a must-pass link that depends on the next step can hold the AI back. If every
            // downstream group is full and marked, the group flags itself IsConnectFull and
            // returns null instead of a spot.
            if (hasLinkTargetGroup && DependOnNext && linkGroupMustPass.MustPassPhase == MustPassPhaseEnum.Must)
            {
                if (!IsLinkFullAndMark)
                {
                    result = GetEmptyOrMinTarget();
                }
                else
                {
                    IsConnectFull = true;
                }
            }
            else
            {
                result = GetEmptyOrMinTarget();
            }
            return result;
        }

        public override TargetBase GetNextAngryTarget()
        {
            return GetEmptyOrMinAngryTarget();
        }

        protected override bool IsLinkGroupFullAndMark()
        {
            // With a dependent link the answer is delegated down the chain, stopping at the first
            // downstream group that still has room.
            if (hasLinkTargetGroup && DependOnNext)
            {
                foreach (var group in linkGroupMustPass.NextTargetGroupList)
                {
                    if (!group.IsLinkFullAndMark)
                    {
                        return false;
                    }
                }
            }
            else
            {
                notFullTargetList.Clear();
                foreach (var target in TargetList)
                {
                    // Spots in a queue group are always candidates, whatever their full flags say.
                    if (target.Group.IsQueue)
                    {
                        notFullTargetList.Add(target);
                    }
                    else if (!target.IsFull && !target.IsConnectFull)
                    {
                        notFullTargetList.Add(target);
                    }
                }
                // With one candidate left, both that spot and the whole group are marked
                // IsConnectFull, yet the group is still reported as not full.
                if (notFullTargetList.Count == 1)
                {
                    notFullTargetList[0].IsConnectFull = true;
                    IsConnectFull = true;
                    return false;
                }
                else if (notFullTargetList.Count > 1)
                {

                    // The first candidate's link type sets the rule for all candidates. For
                    // LinkGetOnNotify, the candidate whose LinkTarget has the most AIs is marked,
                    // and the earliest wins a tie: LinkTarget counts 2, 5, 5 mark the second
                    // candidate. Otherwise one candidate is marked at random. Either way, one spot
                    // is marked per call.
                    if (notFullTargetList[0].LinkObject is LinkGetOnNotify)
                    {
                        curMaxTarget = null;
                        foreach (var target in notFullTargetList)
                        {
                            if (!curMaxTarget)
                            {
                                curMaxTarget = target;
                            }
                            else
                            {
                                if (target.LinkTarget.TotalAICount > curMaxTarget.LinkTarget.TotalAICount)
                                {
                                    curMaxTarget = target;
                                }
                            }
                        }
                        curMaxTarget.IsConnectFull = true;
                    }
                    else
                    {
                        notFullTargetList[Random.Range(0, notFullTargetList.Count)].IsConnectFull = true;
                    }
                    return false;
                }
            }
            // Reached when no candidate was found, or when every downstream group reported
            // link-full. An empty list counts as full here and in IsGroupFull.
            return true;
        }

        protected override bool IsGroupFull()
        {
            if (hasLinkTargetGroup && DependOnNext)
            {
                foreach (var group in linkGroupMustPass.NextTargetGroupList)
                {
                    if (!group.IsFull)
                    {
                        return false;
                    }
                }
            }
            else
            {
                foreach (var target in TargetList)
                {
                    if (!target.IsFull)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        protected override bool IsDependConnectFull()
        {
            if (hasLinkTargetGroup && DependOnNext)
            {
                foreach (var group in linkGroupMustPass.NextTargetGroupList)
                {
                    if (!group.IsDependOnConnectFull)
                    {
                        return false;
                    }
                }
            }
            else
            {
                // Without a dependent link, the answer is this group's own flag, as set by
                // GetNextTarget or by the marking pass.
                return IsConnectFull;
            }
            return true;
        }

        /// <summary>
        /// 获取该Group下的所有AI总数
        /// </summary>
        /// <returns></returns>
        protected virtual int GetTotalAICount()
        {
            int totalCount = 0;
            foreach (var item in TargetList)
            {
                totalCount += item.TotalAICount;
            }
            if (hasLinkTargetGroup && linkGroupMustPass.DependOnNext)
            {
                foreach (var group in linkGroupMustPass.NextTargetGroupList)
                {
                    totalCount += group.TotalAICount;
                }
            }
            return totalCount;
        }

        /// <summary>
        /// 获取该Group下的所有Target总数
        /// </summary>
        /// <returns></returns>
        private int GetTargetListCount()
        {
            int totalCount = 0;
            totalCount += TargetList.Count;
            // Downstream spots are added whenever a link exists. The AI count above adds
            // downstream AIs only when the link depends on the next step, so with a non-dependent
            // link the two totals cover different groups.
            if (hasLinkTargetGroup)
            {
                foreach (var group in linkGroupMustPass.NextTargetGroupList)
                {
                    totalCount += group.TargetListCount;
                }
            }
            return totalCount;
        }

        /// <summary>
        /// 初始化目标队列
        /// </summary>
        private void InitTargetList()
        {
            TargetList.Clear();
            for (int i = 0; i < _transform.childCount; i++)
            {
                // Inactive children are skipped, and child order becomes list order, which the
                // first-candidate link check and the tie-breaking rely on.
                if (_transform.GetChild(i).gameObject.activeInHierarchy)
                {
                    TargetList.Add(_transform.GetChild(i).GetComponent<TargetBase>());
                }
            }
        }

        /// <summary>
        /// 获取最近的目标点
        /// 如果存在多个空或最短的，则存在多个点位都是最短的；
        /// 随机返回其中一个点
        /// </summary>
        /// <returns></returns>
        protected virtual TargetBase GetEmptyOrMinTarget()
        {
            TargetBase result = null;
            if (!IsQueue)
            {
                // A lone empty spot is returned directly. A lone occupied spot falls through to
                // the scan below and yields null.
                if (TargetList.Count == 1 && TargetList[0].IsEmpty)
                {
                    result = TargetList[0];
                }
                else if (TargetList.Count >= 50)
                {
                    foreach (var item in TargetList)
                    {
                        if (item.IsEmpty)
                        {
                            result = item;
                        }
                    }
                }
                else
                {
                    tmpTargetList.Clear();
                    tmpMustPassTargetList.Clear();
                    foreach (var item in TargetList)
                    {
                        if (item.IsEmpty)
                        {
                            tmpTargetList.Add(item);
                            // Empty spots already marked IsConnectFull by the marking pass are
                            // preferred, so the AI goes to the spot the link check chose.
                            if (item.IsConnectFull)
                            {
                                tmpMustPassTargetList.Add(item);
                            }
                        }
                    }
                    if (tmpMustPassTargetList.Count > 0)
                    {
                        result = tmpMustPassTargetList[Random.Range(0, tmpMustPassTargetList.Count)];
                    }
                    else if (tmpTargetList.Count > 0)
                    {
                        result = tmpTargetList[Random.Range(0, tmpTargetList.Count)];
                    }
                }
            }
            else
            {
                tmpEmptyTargetList.Clear();
                // In a queue group every spot is a candidate, and the lowest TotalAICount divided
                // by Weight wins, earliest on a tie. Counts 3 and 4 with weights 1 and 2 give 3.0
                // and 2.0, so the second spot is picked.
                foreach (var target in TargetList)
                {
                    if (target.IsEmpty)
                    {
                        tmpEmptyTargetList.Add(target);
                    }
                    if (!result)
                    {
                        result = target;
                    }
                    else
                    {
                        if (target.TotalAICount / target.Weight < result.TotalAICount / result.Weight)
                        {
                            result = target;
                        }
                    }
                }
                // Two or more empty spots replace that pick with a random empty one. A single
                // empty spot does not override the ratio choice.
                if (tmpEmptyTargetList.Count > 1)
                {
                    result = tmpEmptyTargetList[Random.Range(0, tmpEmptyTargetList.Count)];
                }
            }
            if (result)
            {
                result.AddOrderCount();
                // ForceEmpty spots stay flagged empty, so they keep being offered. Any other pick
                // is flagged taken, which also drops its ExtraWeight to 0.
                if (!result.ForceEmpty)
                {
                    result.IsEmpty = false;
                }
            }
            return result;
        }

        /// <summary>
        /// 获取最近的追赶目标点
        /// 如果存在多个空或最短的，则存在多个点位都是最短的；
        /// 随机返回其中一个点
        /// </summary>
        /// <returns></returns>
        protected virtual TargetBase GetEmptyOrMinAngryTarget()
        {
            // The angry path uses the same selection, so it too raises the order count and claims
            // the spot.
            return GetEmptyOrMinTarget();
        }
    }
}
