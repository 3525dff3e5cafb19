/*
 * Computes steering velocities for one slice of dynamic cells as a thread callback. startCell,
 * endCell and deltaTime must be set before it runs, and waitFlag is set once the slice is
 * finished.
 */
using FixedMath;
using System.Threading;

namespace Steer
{
    /// <summary>
    /// 多线程实现的移动计算类
    /// </summary>
    internal class ThreadedWorker : Worker
    {
        internal readonly ManualResetEvent waitFlag;

        internal int startCell;
        internal int endCell;

        public Fix32 deltaTime;

        public ThreadedWorker(SteerService steerService, ManualResetEvent waitFlag)
            : base(steerService)
        {
            this.waitFlag = waitFlag;
        }

        public void UpdateVelocities(object ignore)
        {
            UpdateVelocities(startCell, endCell, deltaTime);
            waitFlag.Set();
        }

        internal override void Reset()
        {
            base.Reset();
            // -1 marks an unassigned slice; Reset leaves waitFlag untouched.
            startCell = endCell = -1;
            deltaTime = 0;
        }
    }
}
