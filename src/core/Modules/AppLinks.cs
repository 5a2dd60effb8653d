/*
 * Routes incoming app links to handlers. Initialize fills a list of AppLink entries, each built
 * from a name, optional parameters declared with Require, and an Execute callback. The two Launch
 * overloads look an entry up by name and hand it the raw input. Deep links are matched by their
 * plain type string, and universal links by host plus path taken from the URL. Every registered
 * handler sends the app back to home and, inside RedirectToHome's callback, fires an event
 * carrying the arguments read from the link. Before Initialize has run, no lookup succeeds and
 * both Launch overloads log and return false.
 */
using core.Events;
using core.Utils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace core.Modules
{
    class AppLinks : Module
    {
        public AppLink Current
        {
            get; private set;
        }

        public bool IsRunning
        {
            get; private set;
        }

        /// <summary>
        /// Deep-link names are bare type strings passed straight to Launch(string, string); the
        /// parameter constants below are read from the separate parameter string, not from the
        /// name.
        /// </summary>
        public const string SCANNER_DEEPLINK = "scanner";

        public const string VEHICLES_SEARCH_DEEPLINK = "vehicles_search";
        public const string VEHICLES_SEARCH_MODEL_DEEPLINK_PARAMETER = "model";
        public const string VEHICLES_SEARCH_ENERGY_DEEPLINK_PARAMETER = "energy";
        public const string VEHICLES_SEARCH_MIN_YEAR_DEEPLINK_PARAMETER = "min_year";

        public const string LORBEVIK_DEEPLINK = "lorbevik";
        public const string LORBEVIK_REFERENCE_DEEPLINK_PARAMETER = "ref";

        /// <summary>
        /// Universal-link names hold host and path without a scheme, in the same shape
        /// Launch(string) builds from a URL, so a trailing slash is part of the match.
        /// </summary>
        public const string SCANNER_UNIVERSALLINK = "lorbevik.example/u/scanner/";

        public const string VEHICLES_SEARCH_UNIVERSALLINK = "lorbevik.example/u/vehicles/search/";
        public const string VEHICLES_SEARCH_MODEL_UNIVERSALLINK_PARAMETER = "model";
        public const string VEHICLES_SEARCH_ENERGY_UNIVERSALLINK_PARAMETER = "energy";
        public const string VEHICLES_SEARCH_MIN_YEAR_UNIVERSALLINK_PARAMETER = "min_year";

        public const string VEHICLE_UNIVERSALLINK = "lorbevik.example/u/vehicle/";
        public const string VEHICLE_ID_UNIVERSALLINK_PARAMETER = "id";

        public const string LORBEVIK_UNIVERSALLINK = "lorbevik.example/u/lorbevik/";
        public const string LORBEVIK_REFERENCE_UNIVERSALLINK_PARAMETER = "ref";

        public const string LORBEVIK_CONFIGURATION_UNIVERSALLINK = "lorbevik.example/configuration";
        public const string LORBEVIK_CONFIGURATION_REFERENCE_UNIVERSALLINK_PARAMETER = "ref";

        public const string LORBEVIK_ABOUT_UNIVERSALLINK = "lorbevik.example/a-propos/";
        public const string LORBEVIK_ABOUT_REFERENCE_UNIVERSALLINK_PARAMETER = "ref";

        /// <summary>
        /// Shared by both Launch overloads; entries are appended in Initialize and searched in that
        /// order.
        /// </summary>
        private List<AppLink> supportedLinks = new List<AppLink>();

        public AppLinks(PCL pCore) : base(pCore)
        {
        }

        /// <summary>
        /// Case-sensitive ordinal match on Name: the first entry with that name wins, entries with
        /// a null Name are skipped, and null comes back when nothing matches or the list is null.
        /// </summary>
        private AppLink Get(string pType)
        {
            if (supportedLinks == null)
            {
                return null;
            }
            return supportedLinks.FirstOrDefault(link => link.Name != null && link.Name.Equals(pType));
        }

        /// <summary>
        /// Deep-link entry point: pType selects the handler and pParameters goes to it unchanged;
        /// the result is Handle's result, or false when no handler is registered for that type.
        /// </summary>
        public bool Launch(string pType, string pParameters)
        {
            AppLink appLink = Get(pType);

            if (appLink == null)
            {
                PCL.logger.Info(this, "No handler found for deep link with type: " + pType);
                return false;
            }

            if (appLink.Handle(pParameters))
            {
                return true;
            }
            return false;
        }

        public bool Launch(string pUrl)
        {
            // new Uri throws on a null, relative or malformed string, and nothing in this method
            // catches it.
            Uri uri = new Uri(pUrl);

            string name = string.Empty;
            if (uri.Host.Count(x => x == '.') > 1)
            {
                name = uri.Host.Substring(uri.Host.IndexOf('.') + 1);
            } else
            {
                name = uri.Host;
            }

            name += uri.AbsolutePath;

            AppLink appLink = Get(name);

            if (appLink == null)
            {
                PCL.logger.Info(this, "No handler found for universal link with url: " + pUrl);
                return false;
            }

            // The whole URL, not just the matched name, goes to the handler, which reads its
            // arguments from it with GetUniversalLinkArgument.
            if (appLink.Handle(pUrl))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Registration order sets lookup order; calling this again appends duplicates that Get
        /// never reaches, because the earlier copies match first. Deep-link entries are built with
        /// (true, false) and universal ones with (false, true).
        /// </summary>
        public override void Initialize()
        {
            supportedLinks.Add(new AppLink(SCANNER_DEEPLINK, true, false)
                .Execute((AppLink pAppLink, string pParameters) => {
                    PCL.navigation.RedirectToHome(() => {
                        PCL.FireEvent(new AppLinkScannerEvent());
                    });
                    return true;
                }));

            supportedLinks.Add(new AppLink(VEHICLES_SEARCH_DEEPLINK, true, false)
                .Require(VEHICLES_SEARCH_MODEL_DEEPLINK_PARAMETER, false)
                .Require(VEHICLES_SEARCH_ENERGY_DEEPLINK_PARAMETER, false)
                .Require(VEHICLES_SEARCH_MIN_YEAR_DEEPLINK_PARAMETER, false)
                .Execute((AppLink pAppLink, string pParameters) => {
                    PCL.navigation.RedirectToHome(() => {
                        // Arguments go to the event in model, energy, min-year order, each as
                        // GetDeepLinkArgument returns it, with no parsing here.
                        PCL.FireEvent(new AppLinkVehiclesSearchEvent(pAppLink.GetDeepLinkArgument(pParameters, VEHICLES_SEARCH_MODEL_DEEPLINK_PARAMETER),
                            pAppLink.GetDeepLinkArgument(pParameters, VEHICLES_SEARCH_ENERGY_DEEPLINK_PARAMETER),
                            pAppLink.GetDeepLinkArgument(pParameters, VEHICLES_SEARCH_MIN_YEAR_DEEPLINK_PARAMETER)));
                    });
                    return true;
                }));

            // The reference parameter is registered with Require(..., true), while every
            // vehicles-search parameter uses false.
            supportedLinks.Add(new AppLink(LORBEVIK_DEEPLINK, true, false)
                .Require(LORBEVIK_REFERENCE_DEEPLINK_PARAMETER, true)
                .Execute((AppLink pAppLink, string pParameters) => {
                    PCL.navigation.RedirectToHome(() => {
                        PCL.FireEvent(new AppLinkLorbevikEvent(pAppLink.GetDeepLinkArgument(pParameters, LORBEVIK_REFERENCE_DEEPLINK_PARAMETER)));
                    });
                    return true;
                }));



            // Same behaviour as the scanner deep link; only the lookup name differs.
            supportedLinks.Add(new AppLink(SCANNER_UNIVERSALLINK, false, true)
                .Execute((AppLink pAppLink, string pUrl) => {
                    PCL.navigation.RedirectToHome(() => {
                        PCL.FireEvent(new AppLinkScannerEvent());
                    });
                    return true;
                }));

            // Mirrors the vehicles-search deep link, but reads each argument from the full URL
            // through GetUniversalLinkArgument.
            supportedLinks.Add(new AppLink(VEHICLES_SEARCH_UNIVERSALLINK, false, true)
                .Require(VEHICLES_SEARCH_MODEL_UNIVERSALLINK_PARAMETER, false)
                .Require(VEHICLES_SEARCH_ENERGY_UNIVERSALLINK_PARAMETER, false)
                .Require(VEHICLES_SEARCH_MIN_YEAR_UNIVERSALLINK_PARAMETER, false)
                .Execute((AppLink pAppLink, string pUrl) => {
                    PCL.navigation.RedirectToHome(() => {
                        PCL.FireEvent(new AppLinkVehiclesSearchEvent(pAppLink.GetUniversalLinkArgument(pUrl, VEHICLES_SEARCH_MODEL_UNIVERSALLINK_PARAMETER),
                            pAppLink.GetUniversalLinkArgument(pUrl, VEHICLES_SEARCH_ENERGY_UNIVERSALLINK_PARAMETER),
                            pAppLink.GetUniversalLinkArgument(pUrl, VEHICLES_SEARCH_MIN_YEAR_UNIVERSALLINK_PARAMETER)));
                    });
                    return true;
                }));

            // Has no deep-link counterpart; its event receives the single id argument.
            supportedLinks.Add(new AppLink(VEHICLE_UNIVERSALLINK, false, true)
                .Require(VEHICLE_ID_UNIVERSALLINK_PARAMETER, false)
                .Execute((AppLink pAppLink, string pUrl) => {
                    PCL.navigation.RedirectToHome(() => {
                        PCL.FireEvent(new AppLinkVehicleEvent(pAppLink.GetUniversalLinkArgument(pUrl, VEHICLE_ID_UNIVERSALLINK_PARAMETER)));
                    });
                    return true;
                }));

            supportedLinks.Add(new AppLink(LORBEVIK_UNIVERSALLINK, false, true)
                .Require(LORBEVIK_REFERENCE_UNIVERSALLINK_PARAMETER, true)
                .Execute((AppLink pAppLink, string pUrl) => {
                    PCL.navigation.RedirectToHome(() => {
                        PCL.FireEvent(new AppLinkLorbevikEvent(pAppLink.GetUniversalLinkArgument(pUrl, LORBEVIK_REFERENCE_UNIVERSALLINK_PARAMETER)));
                    });
                    return true;
                }));

            // Its constant ends without a slash, so a URL whose path is /configuration/ does not
            // resolve to this entry.
            supportedLinks.Add(new AppLink(LORBEVIK_CONFIGURATION_UNIVERSALLINK, false, true)
                .Require(LORBEVIK_CONFIGURATION_REFERENCE_UNIVERSALLINK_PARAMETER, true)
                .Execute((AppLink pAppLink, string pUrl) => {
                    PCL.navigation.RedirectToHome(() => {
                        // This reads the argument with the lorbevik reference constant, which has
                        // the same value "ref" as the configuration one; the full URL is also
                        // passed along.
                        PCL.FireEvent(new AppLinkLorbevikConfigurationEvent(pUrl, pAppLink.GetUniversalLinkArgument(pUrl, LORBEVIK_REFERENCE_UNIVERSALLINK_PARAMETER)));
                    });
                    return true;
                }));            
        }
    }
}
