namespace ChartboostSDK {
	/** 
		@brief Ways in which clicks to open more apps can fail.
 		@since 4.1.0
 	*/
	public enum CBClickError {
		///@brief The provided link is invalid and cannot be opened.
		UriInvalid,

		///@brief No application was available to open the provide URI.
		UriUnrecognized,

		///@brief The app requesting an app to open did not pass an age gate.
		AgeGateFailure,
		
		///@brief An unspecified internal error was encountered.
		Internal
	};
}
