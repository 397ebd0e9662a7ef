/*
 * Base class for mediation extras. Subclasses supply the Android and iOS builder class names, and
 * each instance starts with an empty string-to-string Extras dictionary that subclasses may
 * replace.
 */
using System.Collections.Generic;

namespace GoogleMobileAds.Api.Mediation
{
    // An AdNetworkExtras that requires platform specific code to execute.
    public abstract class MediationExtras
    {
        public abstract string AndroidMediationExtraBuilderClassName { get; }
        public abstract string IOSMediationExtraBuilderClassName { get; }

        public MediationExtras()
        {
            Extras = new Dictionary<string, string>();
        }

        public Dictionary<string, string> Extras { get; protected set; }
    }
}
