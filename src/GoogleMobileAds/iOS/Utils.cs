#if UNITY_IPHONE

using System;
using System.Collections.Generic;
using UnityEngine;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.iOS
{
    class Utils
    {
        public Utils()
        {
        }

        public static IntPtr BuildAdRequest(GoogleMobileAds.Api.AdRequest request)
        {
            IntPtr requestId = Externs.GADUCreateRequest();

            foreach (string keyword in request.Keywords)
            {
                Externs.GADUAddKeyword(requestId, keyword);
            }

            foreach (string testDevice in request.TestDevices)
            {
                Externs.GADUAddTestDevice(requestId, testDevice);
            }

            if (request.Birthday.HasValue)
            {
                DateTime birthday = request.Birthday.GetValueOrDefault();
                Externs.GADUSetBirthday(requestId, birthday.Year,
                                        birthday.Month,
                                        birthday.Day);
            }

            if (request.Gender.HasValue)
            {
                Externs.GADUSetGender(requestId, (int)request.Gender.GetValueOrDefault());
            }

            if (request.TagForChildDirectedTreatment.HasValue)
            {
                Externs.GADUTagForChildDirectedTreatment(requestId,
                    request.TagForChildDirectedTreatment.GetValueOrDefault());
            }

            foreach(KeyValuePair<string, string> entry in request.Extras)
            {
                Externs.GADUSetExtra(requestId, entry.Key, entry.Value);
            }
            
            Externs.GADUSetRequestAgent(requestId, "unity-3.0.5");
            return requestId;
        }
    }
}
#endif
