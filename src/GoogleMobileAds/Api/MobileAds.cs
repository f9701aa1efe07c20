/*
 * Resolves the platform ads client once, through reflection, and passes initialization calls on to
 * it.
 */
using System;
using System.Reflection;

using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    public class MobileAds
    {
        /// <summary>
        /// Built once in the static initializer, so the factory type must be in Assembly-CSharp or
        /// the first use of MobileAds fails.
        /// </summary>
        static readonly IMobileAdsClient client = GetMobileAdsClient();

        public MobileAds() { }

        /// <summary>
        /// Initialize the Google Mobile Ads Unity plugin.
        /// </summary>
        public static void Initialize(string appId)
        {
            client.Initialize(appId);
        }

        private static IMobileAdsClient GetMobileAdsClient()
        {
            // The assembly-qualified name limits the type lookup to the Assembly-CSharp assembly.
            Type googleMobileAdsClientFactory = Type.GetType(
                        "GoogleMobileAds.GoogleMobileAdsClientFactory,Assembly-CSharp");
            MethodInfo method = googleMobileAdsClientFactory.GetMethod("MobileAdsInstance",
                    BindingFlags.Static | BindingFlags.Public);
            // A null target invokes MobileAdsInstance as a static method with no arguments.
            return (IMobileAdsClient)method.Invoke(null, null);
        }
    }
}
