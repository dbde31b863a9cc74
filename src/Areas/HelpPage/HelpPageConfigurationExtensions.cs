/*
 * Keeps help-page samples in the configuration's property bag as one dictionary keyed by media
 * type. The dictionary is created empty the first time it is asked for, so later sets and reads
 * share it.
 */
using System.Collections.Generic;
using System.Net.Http.Headers;
using System.Web.Http;

namespace Tarjetas.Areas.HelpPage
{
    public static class HelpPageConfigurationExtensions
    {
        private const string SamplesKey = "Tarjetas.HelpPage.Samples";

        public static void SetSampleForMediaType(this HttpConfiguration config, object sample, MediaTypeHeaderValue mediaType)
        {
            // Setting a sample again for an equal media type replaces the earlier sample.
            config.GetSamples()[mediaType] = sample;
        }

        // The samples that SetSampleForMediaType set, by media type.
        public static IDictionary<MediaTypeHeaderValue, object> GetSamples(this HttpConfiguration config)
        {
            return (IDictionary<MediaTypeHeaderValue, object>)config.Properties.GetOrAdd(
                SamplesKey, k => new Dictionary<MediaTypeHeaderValue, object>());
        }
    }
}
