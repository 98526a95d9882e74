/*
 * Ranks severity from Info, value 0, up to Fatal, value 4.
 */
#region Using directives


#endregion

namespace Ellalin.Metrology.ErrorHandling {
	public enum Severity {
		Info = 0,	
		Warning,	
		Error,		
		Critical,	
		Fatal,		
	}

}
