namespace ChartboostSDK {
	/**	
		@brief Specifies how status bar visibility is updated when Chartboost displays a fullscreen ad.
 		@since 4.1.2
 	*/
	public enum CBStatusBarBehavior {
		///@brief Never hide or show the status bar when displaying fullscreen ads.
		Ignore,

		///@brief Respect .Info.plist settings for hiding status bar buttons (only status bar buttons). Use this if <b.<UIStatusBarHidden</b> is NO in your .Info.plist.
		RespectButtons,

		/**
			@brief Respect .Info.plist settings for hiding the status bar.
			@details For the most part, the status bar will simply be ignored. However, in the interstitial ad is ever clicked, the app store will be pushed. When the user returns to the game, status bar visibility will be restored to it's default - regardless of game play changes that hid it. Use this if <b>UIStatusBarHidden</b> is YES in your .Info.plist.
		*/
		Respect
	}
}
