/*
 * Counts frame time on a GameObject of its own, made by Start, and its Update fires onTimer once
 * per elapsed interval until count ticks are spent, then calls onComplete and destroys that
 * object.
 */
using System;
using UnityEngine;

namespace IceEngine.Utils
{
    /// <summary>
    /// 计时器: counts frame time on an object of its own, calls onTimer every interval, count times,
    /// then onComplete, and removes itself.
    /// </summary>
    public class IceTimer : MonoBehaviour
    {
        private float interval;
        private int count;
        private Action onTimer;
        private Action onComplete;
        private float elapsed;

        public static IceTimer Start(float interval, int count, Action onTimer, Action onComplete)
        {
            IceTimer timer = new GameObject("IceTimer").AddComponent<IceTimer>();
            timer.interval = interval;
            timer.count = count;
            timer.onTimer = onTimer;
            timer.onComplete = onComplete;
            return timer;
        }

        void Update()
        {
            elapsed += Time.deltaTime;
            // A long frame can fire several ticks, and the leftover time carries over: interval
            // 0.5 and elapsed 1.2 give two ticks and leave 0.2.
            while (count > 0 && elapsed >= interval)
            {
                elapsed -= interval;
                count--;
                if (onTimer != null)
                    onTimer();
            }
            // A count of zero or less at Start skips every tick and completes on the first Update.
            if (count <= 0)
            {
                if (onComplete != null)
                    onComplete();
                Destroy(gameObject);
            }
        }
    }
}
