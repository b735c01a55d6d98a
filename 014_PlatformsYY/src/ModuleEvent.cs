/*
 * Event type strings for module data, init-ready and shutdown, plus a module header per event.
 */
namespace Platforms.YY {
	using System;
	using System.Net.Sockets;

	class ModuleEvent :BaseEvent{
		internal static string MODULE_DATA_EVENT = "module_data_event";
	    /// <summary>
	    /// Appends the module id to a prefix. For example, module 2008 gives
	    /// "ent_module_data_2008".
	    /// </summary>
	    internal static string mdDataReciveEventType(uint moduleId) {
	    	return "ent_module_data_" + moduleId;
	    }
	    /// <summary>
	    /// Each event gets its own header instance, so events do not share header state.
	    /// </summary>
	    internal ModuleHeader _header = new ModuleHeader();
	    internal static string MODULE_INIT_DATA_READY = "module_init_data_ready";
        /// <summary>
        /// For module 2008 this gives "module_init_data_ready_2008", which is
        /// MODULE_INIT_DATA_READY plus "_" plus the id.
        /// </summary>
        internal static string initDataReadyEventType(uint moduleId){
            return "module_init_data_ready_" + moduleId;
        }
        internal static String SHUTDOWN_COMPLETE = "mouduleShutdownComplete";
    }
}
