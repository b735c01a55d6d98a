/*
 * Holds string names for application lifecycle and service notifications as shared static fields,
 * plus a per-instance param slot that carries whatever payload goes with one event.
 */
using System;

namespace Platforms.YY.DTO.Event
{
    internal  class ApplicationEvent
    {
        #region appBeans_ApplicationEvent_530EF802
        internal static String FLOWER_APPLICATION_ADD = "flower_application_start";
        internal static String APP_ADDED_NOTIFY = "appAddedNotify";
        internal static String APP_REMOVED_NOTIFY = "appRemovedNotify";
        internal static String APP_CONFIG_NOTIFY = "appConfigNotify";
        internal static String APP_SERVICE_READY = "appServiceReady";
        internal static String APP_SERVICE_DISCONNECTED = "appServiceDisconnected";
        internal static String APP_SERVICE_ONDATA = "appServiceOnData";

        #endregion

        #region appBeans_ApplicationEvent_530EF802
        /// <summary>
        /// Starts null and is typed object, so code reading it must cast it to the payload type it
        /// expects.
        /// </summary>
        internal object param = null;
        #endregion
    }
}
