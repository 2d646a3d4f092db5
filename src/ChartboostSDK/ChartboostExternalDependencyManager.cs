/*
 * Declares the ad SDK's shared enumerations: status-bar handling, level categories and impression
 * error codes, all plain value sets with no behavior.
 */
using UnityEngine;

namespace ChartboostSDK {
	public enum CBStatusBarBehavior {
		Ignore,
		RespectButtons,
		Respect,
	}

	public enum CBLevelType {
		/// <summary>
		/// Numbering starts at 1, so a default zero value matches no member.
		/// </summary>
		HIGHEST_LEVEL_REACHED = 1,
		CURRENT_AREA          = 2,
		CHARACTER_LEVEL       = 3,
		OTHER_SEQUENTIAL      = 4,
		OTHER_NONSEQUENTIAL   = 5,
	}

	public enum CBImpressionError {
		Internal = 0,
		InternetUnavailable = 1,
		TooManyConnections = 2,
		WrongOrientation = 3,
		FirstSessionInterstitialsDisabled = 4,
		NetworkFailure = 5,
		NoAdFound = 6,
		/// <summary>
		/// Value 7 is unassigned.
		/// </summary>
		ImpressionAlreadyVisible = 8,
		NoHostActivity = 9,
		UserCancellation = 10,
		InvalidLocation = 11,
		VideoUnAvailable = 12,
		VideoIdMissing = 13,
		ErrorPlayingVideo = 14,
		InvalidResponse = 15,
		AssetsDownloadFailure = 16,
		ErrorCreatingView = 17,
		ErrorDisplayingView = 18,
	}
}
