using System;

namespace Ixberex
{
    /// <summary>
    /// A sign-in run: signId days signed so far (the row equal to signId is today's), one a day.
    /// </summary>
    public class CreditSignData
    {
        public int signId;
        // The day of the last sign-in, yyyy-MM-dd.
        public string lastSignDate = "";

        public bool isGetDaily()
        {
            return lastSignDate == Today();
        }

        public void DoSign()
        {
            if (isGetDaily())
            {
                return;
            }
            signId++;
            lastSignDate = Today();
        }

        static string Today()
        {
            return DateTime.Now.ToString("yyyy-MM-dd");
        }
    }
}
