/*
 * Holds the four timing values of a trial and reads them from a JSON object. It also offers a copy
 * method so a trial can get its own instance, and because the fields are plain doubles a caller
 * can change a copy without touching the source.
 */
using LightJson;
using EFMatConstants;

namespace GoNoGo
{
    public class GoNoGoTrialTimingData
    {
        public double TrialDuration;
        public double AppearTime;
        public double VisibleDuration;
        public double ResponseDuration;

        /// <summary>
        /// Copies every field into a new instance; since all four are doubles, the copy shares
        /// nothing with the original.
        /// </summary>
        public GoNoGoTrialTimingData Clone()
        {
            return new GoNoGoTrialTimingData()
            {
                TrialDuration = TrialDuration,
                AppearTime = AppearTime,
                VisibleDuration = VisibleDuration,
                ResponseDuration = ResponseDuration
            };
        }

        /// <summary>
        /// Unknown keys are skipped, and any of the four keys left out keeps its default of 0, so a
        /// partial object still yields an instance.
        /// </summary>
        public static GoNoGoTrialTimingData FromJson(JsonObject jsonObject)
        {
            GoNoGoTrialTimingData returnVal = new GoNoGoTrialTimingData();

            foreach (var (key, value) in jsonObject)
            {
                switch (key)
                {
                    case "TrialDuration":
                        returnVal.TrialDuration = value.AsNumber;
                        break;
                    case "AppearTime":
                        returnVal.AppearTime = value.AsNumber;
                        break;
                    case "VisibleDuration":
                        returnVal.VisibleDuration = value.AsNumber;
                        break;
                    case "ResponseDuration":
                        returnVal.ResponseDuration = value.AsNumber;
                        break;
                }
            }

            return returnVal;
        }
    }

}
