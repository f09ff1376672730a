/*
 * Holds the settings of one scheduled call: its timing fields, a repeat and pause flag, a count,
 * the delegate with its arguments, and an id. The record carries no scheduling logic of its own.
 */
using System;

namespace MelroNia
{
    public class TimerHandler
    {
        /// <summary>
        /// A static field shared by all handlers; this class never changes it.
        /// </summary>
        public static int GUUID = 0; //次序
        /**
         * 初始化延迟执行时间(单位秒)
         * 当delay>0时，将延迟delay秒后执行，否则取interval的值确定是否延迟。
         */
        public float delay;
        
        
        /**
         * 设定的执行间隔（单位秒）
         * interval <= 0表示每帧都执行；
         */
        public float interval;
        
        
        public float end;
        
        
        /** 
         * 剩余时间 
         */
        public float remain;

        
        /*! 是否重复执行*/
        public bool repeat;

        
        /**是暂停*/
        public bool pause;
        
        
        /**记录次数*/
        public int count;
        
        
        /**指定执行的方法*/
        public Delegate method;
        
        /**方法参数。*/
        public object[] args;
        
        
        
        
        public int UUID;


        /// <summary>
        /// Resets only pause, method and args. The timing fields, count and UUID keep their old
        /// values, so a reused handler needs them set again.
        /// </summary>
        public void clear()
        {
            pause = false;
            method = null;
            args = null;
        }
    }
}
