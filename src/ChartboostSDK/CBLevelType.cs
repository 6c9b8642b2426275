namespace ChartboostSDK {
	/**
		@brief The type of level being tracked with CBAnalytics.trackLevelInfo.
		@since 4.1.0
	*/
	public enum CBLevelType {
		//@brief The highest level reached in a linear progression.
		HIGHEST_LEVEL_REACHED = 1,
		//@brief The player's current level in an open-ended world.
		CURRENT_AREA = 2,
		//@brief A level representing the character's level.
		CHARACTER_LEVEL = 3,
		//@brief A sequential level in the game that is not the highest level reached.
		OTHER_SEQUENTIAL = 4,
		//@brief A level that isn't the highest level and isn't a sequential level.
		OTHER_NONSEQUENTIAL = 5,
	};
}
