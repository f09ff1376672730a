/*
 * Shared base for spot groups and for areas of groups. Awake caches the transform and resolves
 * TargetType from TargetName through EZPath, keeping the serialized value when the lookup gives
 * None. Start, which is skipped for areas, sets IsQueue from the type of the first spot and links
 * the group to a parent area if there is one. IsFull, IsLinkFullAndMark and IsDependOnConnectFull
 * recompute through the protected checks on every read. Each read therefore costs a scan, and
 * reading IsLinkFullAndMark may also mark a spot.
 */
using System.Collections.Generic;
using UnityEngine;

namespace MelroNia
{
    [DefaultExecutionOrder(70)]
    public abstract class TargetGroupBase : MonoBehaviour
    {
        /// <summary>
        /// 是否是排队队列
        /// 表示可单独排队，与其它点位队列不会互相影响
        /// 而且队列点位彼此也互不影响
        /// </summary>
        [HideInInspector]
        public bool IsQueue;

        [HideInInspector]
        public bool IsArea;

        [HideInInspector]
        public bool IsParentArea;

        [System.NonSerialized]
        public bool IsConnectFull;

        /// <summary>
        /// Copied from the group's link in TargetGroup. It switches the fullness, connect and AI
        /// count checks from the group's own spots to the downstream groups.
        /// </summary>
        protected bool DependOnNext;

        public float Weight = 1;

        /// <summary>
        /// 点位队列
        /// </summary>
        [HideInInspector]
        public List<TargetBase> TargetList = new List<TargetBase>();

        public string TargetName;

        [HideInInspector]
        public TargetEnum TargetType;

        public TargetGroupBase AngryTarget;

        public LinkGroupMustPass linkGroupMustPass;

        protected Transform _transform;

        public abstract int TotalAICount { get; }
        public abstract int TargetListCount { get; }

        public abstract void AwakeManual();

        /// <summary>
        /// 是否所有组内点位，已发起方案过，或者接近方案过的阈值；
        /// 意思是下一个AI里，基本上近到这个方案过了
        /// 当与下游的绑定组挂钩时，尤其需要关注这个方案。
        /// 否则组内点位，可能发起方案过，但离最近的目标点还较远，
        /// 耽误后面的调用，诸如调用方位点失效，或下一流程的逻辑
        /// </summary>
        /// <returns></returns>
        protected abstract bool IsLinkGroupFullAndMark();

        /// <summary>
        /// 点位队列是否已被AI占满
        /// </summary>
        /// <returns></returns>
        protected abstract bool IsGroupFull();

        protected abstract bool IsDependConnectFull();

        public bool IsFull { get { return IsGroupFull(); } }
        public bool IsLinkFullAndMark { get { return IsLinkGroupFullAndMark(); } }
        public bool IsDependOnConnectFull { get { return IsDependConnectFull(); } }

        public abstract TargetBase GetNextTarget();
        public abstract TargetBase GetNextAngryTarget();

        protected void Awake()
        {
            _transform = this.transform;
            TargetEnum targetType = EZSingletonMono<EZPath>.Instance.StringToTargetEnum(this.TargetName);
            if (targetType != TargetEnum.None)
            {
                this.TargetType = targetType;
            }
        }

        private void Start()
        {
            if (IsArea) { return; }
            if (TargetList.Count <= 0)
            {
                // When the list is still empty, the first child's component is checked instead, so
                // a group is a queue exactly when its first spot is a TargetQueue.
                IsQueue = this.transform.GetChild(0).GetComponent<TargetBase>() is TargetQueue;
            }
            else
            {
                IsQueue = TargetList[0] is TargetQueue;
            }
            Area = _transform.parent.GetComponent<TargetAreaBase>();
            IsParentArea = Area != null;
        }

        /// <summary>
        /// 所有者
        /// </summary>
        [HideInInspector]
        public TargetAreaBase Area;
    }
}
