/*
 * Arranges its child objects on a circle and blinks all WheelLamp children together. Init must run
 * first: it places every child, lamp or not, on a radius of 275 at 15 degree steps and collects
 * the WheelLamp components; Shine then forwards on or off to each collected lamp.
 */
using System.Collections.Generic;
using Ixberex;
using UnityEngine;

namespace SydaTia.Game
{
    /// <summary>
    /// 闪光点掌管的类
    /// </summary>
    public class WheelLampMgr: TMonoSingleton<WheelLampMgr>
    {
        // 闪光点的list
        private List<WheelLamp> m_LstLamp;

        public void Init()
        {
            m_LstLamp = new List<WheelLamp>();
            // 3.14 is used in place of pi, so angles come out slightly short; child 6 at 90
            // degrees lands near (0.2, 275) instead of (0, 275).
            var degToRad = 3.14f/180;//每度的弧度
            var r = 275;//闪光点的圆半径
            var addAngle = 360f / 24;//每两个闪光点的角度
            for (int i = 0; i < transform.childCount; i++)
            {
                // The step is fixed at 360/24, so a 25th child lands back near the first one's
                // position.
                transform.GetChild(i).localPosition = new Vector3(r * Mathf.Cos(addAngle * i * degToRad), r * Mathf.Sin(addAngle * i * degToRad),0);
                if (transform.GetChild(i).GetComponent<WheelLamp>() != null)
                {
                    m_LstLamp.Add(transform.GetChild(i).GetComponent<WheelLamp>());
                }
            }
        }

        /// <summary>
        /// 闪光控制
        /// </summary>
        /// <param name="show"></param>
        public void Shine(bool show)
        {
            // Before Init the list is null and the call does nothing.
            if (m_LstLamp!=null)
            {
                m_LstLamp.ForEach(lamp =>
                {
                    lamp.Shine(show);
                });
            }
        }
    }
}
