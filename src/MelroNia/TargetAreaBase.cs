/*
 * Treats a set of child groups as one group, so walking logic can spread AIs across them. On Awake
 * it marks itself an area and collects its active child groups, running each child's AwakeManual.
 * When CheckChildName is set, it also registers each child in the shared TargetGroupDic under its
 * TargetType. Counts and fullness are found by folding over the child list: counts are summed, and
 * the area reports full, link-full or connect-full only when every child does. Subclasses decide
 * which child group comes next.
 */
using System.Collections.Generic;
using UnityEngine;

namespace MelroNia
{
    /// <summary>
    /// 逻辑上，它是个群组，用来指导行走逻辑，选点时尽可能保证子点位均衡
    /// 但在类继承上，不得不继承TargetGroupBase，应该指其父类
    /// </summary>
    [DefaultExecutionOrder(80)]
    public abstract class TargetAreaBase : TargetGroupBase
    {
        public bool CheckChildName;

        [System.NonSerialized]
        public bool hasAngryTarget;

        protected List<TargetGroupBase> TargetGroupList = new List<TargetGroupBase>();

        /// <summary>
        /// 在前往下一个区域时，经过区域的最短距离目标点
        /// 配合最多8边形巡逻时使用
        /// </summary>
        protected TargetGroupBase minGroup;

        protected List<TargetGroupBase> minGroupList = new List<TargetGroupBase>();

        public abstract TargetGroupBase GetNextTargetGroup();

        public override int TotalAICount { get { return GetTotalAICount(); } }

        public override int TargetListCount { get { return GetTargetListCount(); } }

        /// <summary>
        /// base.Awake must run first because it sets _transform, which the child scan reads.
        /// hasAngryTarget is taken only here and not in AwakeManual.
        /// </summary>
        protected new void Awake()
        {
            base.Awake();
            IsArea = true;
            InitTargetGroupList();
            hasAngryTarget = AngryTarget != null;
        }

        public override void AwakeManual()
        {
            InitTargetGroupList();
        }

        private void InitTargetGroupList()
        {
            TargetGroupList.Clear();
            // Only children active in the hierarchy are gathered. A child activated later joins
            // only on another AwakeManual call, which clears and rebuilds the list.
            for (int i = 0; i < _transform.childCount; i++)
            {
                if (_transform.GetChild(i).gameObject.activeInHierarchy)
                {
                    TargetGroupBase targetGroup = _transform.GetChild(i).GetComponent<TargetGroupBase>();
                    targetGroup.AwakeManual();
                    TargetGroupList.Add(targetGroup);
                    if (this.CheckChildName)
                    {
                        // If a TargetType is already in the dictionary it is overwritten, so the
                        // last active child of that type stays registered.
                        if (EZSingletonMono<EZPath>.Instance.TargetGroupMgr.TargetGroupDic.ContainsKey(targetGroup.TargetType))
                        {
                            EZSingletonMono<EZPath>.Instance.TargetGroupMgr.TargetGroupDic[targetGroup.TargetType] = targetGroup;
                        }
                        else
                        {
                            EZSingletonMono<EZPath>.Instance.TargetGroupMgr.TargetGroupDic.Add(targetGroup.TargetType, targetGroup);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 返回区域内所有子区域的总AI数量
        /// </summary>
        /// <returns></returns>
        private int GetTotalAICount()
        {
            int totalCount = 0;
            foreach (var item in TargetGroupList)
            {
                totalCount += item.TotalAICount;
            }
            return totalCount;
        }

        /// <summary>
        /// 返回区域内所有子区域的总点位数量
        /// </summary>
        /// <returns></returns>
        private int GetTargetListCount()
        {
            int totalCount = 0;
            foreach (var item in TargetGroupList)
            {
                totalCount += item.TargetListCount;
            }
            return totalCount;
        }

        protected override bool IsLinkGroupFullAndMark()
        {
            // Stops at the first child that is not link-full. Reading a child's IsLinkFullAndMark
            // can mark one of its spots, so children after that one are left unmarked. With no
            // children the area counts as full.
            foreach (var group in TargetGroupList)
            {
                if (!group.IsLinkFullAndMark)
                {
                    return false;
                }
            }
            return true;
        }

        protected override bool IsGroupFull()
        {
            foreach (var group in TargetGroupList)
            {
                if (!group.IsFull)
                {
                    return false;
                }
            }
            return true;
        }

        protected override bool IsDependConnectFull()
        {
            foreach (var group in TargetGroupList)
            {
                if (!group.IsDependOnConnectFull)
                {
                    return false;
                }
            }
            return true;
        }

        protected void AddInMinGroupList(TargetGroupBase targetGroup)
        {
            // Keeps minGroupList free of duplicates, so a group added on several passes appears
            // once.
            if (!minGroupList.Contains(targetGroup))
            {
                minGroupList.Add(targetGroup);
            }
        }
    }
}
