/*
 * Fetches caption resources for one language from the web API and answers lookups by component and
 * class name. Whenever nothing usable is loaded, a lookup returns the text the caller supplies.
 */
using System.Collections.Generic;
using System.Linq;
using TorlaNix.Models;

namespace TorlaNix.Controlls
{
    public static class ResourceManager
    {
        private static List<ResourceField> _resourcesList;
        private static bool _loadedResources = false;

        public static void LoadResources(string languageCode)
        {
            ResourceRequest _request = new ResourceRequest();
            // "BG" is sent as an empty language code; any other code is passed through unchanged.
            _request.LanguageCode = languageCode == "BG" ? string.Empty : languageCode;
            string url = string.Format("{0}api/Account/GetAllResources?", WebAPI.UrlHost);
            var _result = WebAPI.CallResourceList(url, _request);
            if (_result != null && _result.Count > 0)
            {
                _resourcesList = _result;
                _loadedResources = true;
            }
            else
                _loadedResources = false;
        }

        public static bool LoadedResources
        {
            get { return _loadedResources; }
        }

        public static string GetResource(string componentName, string className, string reserveResource)
        {
            if (_loadedResources)
            {
                var _result = _resourcesList.Where(x => x.ComponentName == componentName && x.ClassName == className).FirstOrDefault();
                if (_result != null && !string.IsNullOrEmpty(_result.Caption))
                    return _result.Caption;
                else
                    return reserveResource;
            }
            else
                return reserveResource;
        }
    }
}
