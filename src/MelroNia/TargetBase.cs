/*
 * Base for a single destination spot that walking AIs are sent to. On Awake it caches its world
 * position and its owning group. On Start it claims an unowned LinkObject and then calls the
 * subclass Init. Its occupancy flags have setters that feed weights: IsEmpty drives ExtraWeight,
 * and IsConnectFull shifts the owning group's Weight for groups named Park. Subclasses supply the
 * AI count and weight, and handle arrival and callbacks.
 */
using UnityEngine;

namespace MelroNia
{
    public abstract class TargetBase : MonoBehaviour
    {
        /// <summary>
        /// Written only by the IsEmpty setter: 1 while the spot is empty and 0 once it is taken.
        /// </summary>
        [System.NonSerialized]
        public float ExtraWeight = 0f;

        /// <summary>
        /// 空位置队列
        /// </summary>
        private bool isEmpty = true;

        /// <summary>
        /// 点位位置
        /// </summary>
        [HideInInspector]
        public Vector3 Position;

        /// <summary>
        /// 点位AI是否到达
        /// </summary>
        [HideInInspector]
        public bool IsReach;

        /// <summary>
        /// 仅用于接客点这种，不可能同时被两个AI占用的情况；不能用于普通行人路点
        /// </summary>
        [System.NonSerialized]
        [Tooltip("仅用于接客点这种，不可能同时被两个AI占用的情况；不能用于普通行人路点")]
        public bool ForceEmpty;

        /// <summary>
        /// 所有方位队列的队位都满了;
        /// 仅用于接客点这种，不可能同时被两个AI占用的情况；不能用于普通行人路点
        /// </summary>
        /// <value></value>
        [HideInInspector]
        public virtual bool IsFull { get; }

        /// <summary>
        /// 是否要等前面的AI绑定结束再动
        /// </summary>
        private bool isConnectFull = false;

        [HideInInspector]
        public bool IsBinded;

        [HideInInspector]
        public LinkBase LinkObject;
        [HideInInspector]
        public LinkBase LinkSelector;
        [HideInInspector]
        public TargetBase LinkTarget;

        /// <summary>
        /// 所有者
        /// </summary>
        [System.NonSerialized]
        public TargetGroupBase Group;

        [HideInInspector]
        public System.Action<EZAILerp> AngryAction;

        public abstract float Weight { get; }
        public abstract int TotalAICount { get; }
        protected abstract void Init();
        public abstract void OnReached(EZAILerp ai);
        public abstract void CallBack(EZAILerp ai, System.Action waitingAction = null);
        public abstract void CallBackForDestroyFirstAI(EZAILerp ai);

        public bool IsEmpty
        {
            get
            {
                return isEmpty;
            }
            set
            {
                isEmpty = value;
                if (value)
                {
                    ExtraWeight = 1;
                }
                else
                {
                    ExtraWeight = 0;
                }
            }
        }

        public bool IsConnectFull
        {
            get
            {
                return isConnectFull;
            }
            set
            {
                if (isConnectFull == value) { return; }
                isConnectFull = value;
                // Only groups whose TargetName starts with Park are reweighted, by one each time
                // the value flips. Group must already have been set by Awake.
                if (Group.TargetName.StartsWith("Park"))
                {
                    if (value)
                    {
                        Group.Weight++;
                    }
                    else
                    {
                        Group.Weight--;
                    }
                }
            }
        }

        protected void Awake()
        {
            // Position is read once here, so moving the spot afterwards does not change the
            // Position that AIs are sent to.
            Position = transform.position;
            Group = transform.parent.GetComponent<TargetGroupBase>();
        }

        private void Start()
        {
            // The link keeps whichever target claimed it first. Init runs afterwards, so
            // subclasses see the link already bound.
            if (LinkObject && !LinkObject.Target)
            {
                LinkObject.Target = this;
            }
            Init();
        }

        public virtual void AddOrderCount() { }

        public virtual void SubOrderCount() { }

        public virtual Vector3 GetQueuePosByIndex(int index) { return Vector3.zero; }

        public virtual void AngryFace(EZAILerp ai) { }

        public virtual void CallBackForGetOn(EZAILerp ai) { }

        protected virtual void NotifyAIQueueCallBack() { }
    }
}
