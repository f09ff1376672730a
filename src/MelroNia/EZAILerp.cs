/*
 * The walker on every visitor and car. TargetGroupList names the target groups it passes, in
 * order; curTargetGroupIndex is the next one to ask (the links insert detours there). Each step
 * asks EZPath for the group, takes the spot the group hands out, and walks to it at speed; on
 * arrival the spot's OnReached runs, and the spot and its links decide when it moves on. MoveToPos
 * only walks (queue places, get-on points) and also ends with the current spot's OnReached.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace MelroNia
{
    public class EZAILerp : MonoBehaviour
    {
        public float speed = 4f;

        public List<TargetEnum> TargetGroupList = new List<TargetEnum>();

        /// <summary>
        /// 生气时去往的目标组
        /// </summary>
        public List<TargetEnum> AngryTargetGroupList = new List<TargetEnum>();

        /// <summary>
        /// 生气时优先去第二个生气点
        /// </summary>
        public bool chooseSecondAngry;

        /// <summary>
        /// 皮肤序号：预制体名字末尾的数字（Passenger3 → 3），-1 为未知
        /// </summary>
        [HideInInspector]
        public int SkinIndex = -1;

        [System.NonSerialized]
        public AIStateEnum AIState = AIStateEnum.None;

        [System.NonSerialized]
        public int curTargetGroupIndex;

        [System.NonSerialized]
        public int QueueIndex;

        [System.NonSerialized]
        public TargetBase CurTarget;

        /// <summary>
        /// 为 false 时原地停住（选择器点位上处理中）
        /// </summary>
        [System.NonSerialized]
        public bool canMove = true;

        private Dictionary<TargetEnum, int> reachCountDic = new Dictionary<TargetEnum, int>();
        private Vector3 destination;
        private bool isMoving;
        private bool toAngry;
        private float rotateDirection = 1f;
        private Animator animator;
        private Animation carAnimation;
        private Coroutine retryCoroutine;
        private bool retrying;
        private WaitForSeconds waitForRetry = new WaitForSeconds(1f);

        private void Awake()
        {
            animator = GetComponentInChildren<Animator>();
            carAnimation = GetComponentInChildren<Animation>();
            string skinName = name.Replace("(Clone)", "").Trim();
            int start = skinName.Length;
            while (start > 0 && char.IsDigit(skinName[start - 1]))
            {
                start--;
            }
            if (start < skinName.Length)
            {
                SkinIndex = int.Parse(skinName.Substring(start));
            }
            EZSingletonMono<EZMessageT>.Instance.RegisterEvent_M<string, EZMessageT.MessageDelegate>(TypeOfMessage.UpdateNPCSpeed.ToString(), UpdateNPCSpeed, DelegeteType.SINGULAR);
        }

        private void OnEnable()
        {
            if (GlobalData.Instance)
            {
                speed = GlobalData.Instance.GetNPCSpeed();
            }
        }

        private void OnDisable()
        {
            // Coroutines end with the object.
            retrying = false;
            retryCoroutine = null;
        }

        private void UpdateNPCSpeed(string msg)
        {
            // Pooled walkers are never removed from the message (removal drops the whole key).
            if (this && GlobalData.Instance)
            {
                speed = GlobalData.Instance.GetNPCSpeed();
            }
        }

        private void Update()
        {
            if (!isMoving || !canMove)
            {
                return;
            }
            Vector3 position = transform.position;
            Vector3 direction = destination - position;
            direction.y = 0;
            if (direction.sqrMagnitude > 0.0001f)
            {
                transform.rotation = Quaternion.LookRotation(direction * rotateDirection);
            }
            transform.position = Vector3.MoveTowards(position, destination, speed * Time.deltaTime);
            if (transform.position == destination)
            {
                transform.position = destination;
                isMoving = false;
                if (CurTarget)
                {
                    CurTarget.OnReached(this);
                }
            }
        }

        /// <summary>
        /// 去往下一个目标组的点位；isFirst 为刚生成时，从第一个目标组开始。
        /// 有空位：AIState = ToTarget；没有：AIState = Waiting（由点位重试，刚生成的自己重试）；
        /// 列表走完：回到对象池（也算离开，AIState = ToTarget）
        /// </summary>
        public void MoveToNextTarget(bool isFirst)
        {
            if (isFirst)
            {
                curTargetGroupIndex = 0;
                QueueIndex = 0;
                reachCountDic.Clear();
                toAngry = false;
                canMove = true;
                rotateDirection = 1f;
            }
            // Just spawned, no spot holds the walker, so it retries by itself while it waits.
            bool waitSelf = isFirst || retrying;
            retrying = false;
            if (curTargetGroupIndex >= TargetGroupList.Count)
            {
                // The route is over: it leaves (back to the pool), so the spot it stood on is free.
                DestroySelf();
                AIState = AIStateEnum.ToTarget;
                return;
            }
            TargetGroupBase group = EZSingletonMono<EZPath>.Instance.GetTargetGroup(TargetGroupList[curTargetGroupIndex]);
            TargetBase next = toAngry ? group.GetNextAngryTarget() : group.GetNextTarget();
            if (!next)
            {
                AIState = AIStateEnum.Waiting;
                SetAnimationState(false);
                if (waitSelf)
                {
                    retrying = true;
                    if (retryCoroutine == null)
                    {
                        retryCoroutine = StartCoroutine(RetryNextTarget());
                    }
                }
                return;
            }
            toAngry = false;
            curTargetGroupIndex++;
            CurTarget = next;
            AIState = AIStateEnum.ToTarget;
            SetAnimationState(true);
            MoveToPos(next.Position);
        }

        private IEnumerator RetryNextTarget()
        {
            while (retrying)
            {
                yield return waitForRetry;
                if (retrying)
                {
                    MoveToNextTarget(false);
                }
            }
            retryCoroutine = null;
        }

        /// <summary>
        /// 队列满了，换成生气目标组（AngryTargetGroupList）走
        /// </summary>
        public void MoveToAngryTarget()
        {
            TargetGroupList.Clear();
            TargetGroupList.AddRange(AngryTargetGroupList);
            curTargetGroupIndex = 0;
            toAngry = true;
            MoveToNextTarget(false);
        }

        /// <summary>
        /// 走到某个位置，到达后通知当前点位（OnReached）；AIState 由调用者设置。
        /// 返回 true：停住中（canMove 为 false），没有出发
        /// </summary>
        public bool MoveToPos(Vector3 pos)
        {
            if (!canMove)
            {
                return true;
            }
            destination = pos;
            isMoving = true;
            return false;
        }

        public void AddReachCount(TargetEnum targetEnum)
        {
            reachCountDic.TryGetValue(targetEnum, out int count);
            reachCountDic[targetEnum] = count + 1;
        }

        public int GetReachCount(TargetEnum targetEnum)
        {
            reachCountDic.TryGetValue(targetEnum, out int count);
            return count;
        }

        public void PlayAnimation(AnimationEnum animationEnum)
        {
            if (animator)
            {
                animator.CrossFade(animationEnum.ToString(), 0);
            }
        }

        public void PlayAnimationDaiji()
        {
            PlayAnimation(AnimationEnum.daiji_01);
        }

        /// <summary>
        /// true：走路动画；false：待机动画
        /// </summary>
        public void SetAnimationState(bool isWalk)
        {
            PlayAnimation(isWalk ? AnimationEnum.zou : AnimationEnum.daiji_01);
            if (carAnimation)
            {
                if (isWalk)
                {
                    carAnimation.Play();
                }
                else
                {
                    carAnimation.Stop();
                }
            }
        }

        public void StopCarAnimation()
        {
            if (carAnimation)
            {
                carAnimation.Stop();
            }
        }

        /// <summary>
        /// 倒着走（倒车入位）
        /// </summary>
        public void ReverseRotateDirection()
        {
            rotateDirection = -1f;
        }

        public void ResetRotateDirection()
        {
            rotateDirection = 1f;
        }

        public void DestroySelf()
        {
            isMoving = false;
            CurTarget = null;
            retrying = false;
            EZPool.Instance.Destory(gameObject);
        }
    }
}
