/*
 * Reads an appSettings value from the web configuration of the current request's application.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Configuration;

namespace RalraVel.Tools
{
    public class WebConfigTools
    {
        /// <summary>
        /// Needs an active HttpContext, opens the configuration on every call, and throws instead
        /// of returning null when the key is absent.
        /// </summary>
        public string ReadSettings(string key)
        {
            Configuration rootWebConfig = WebConfigurationManager.OpenWebConfiguration(HttpContext.Current.Request.ApplicationPath);
            if (rootWebConfig.AppSettings.Settings[key] != null)
            {
                KeyValueConfigurationElement customSetting =
                    rootWebConfig.AppSettings.Settings[key];
                return customSetting.Value;
            }
            else throw new Exception("Settings not found in webconfig, key=" + key);
        }
    }
}
