/*
 * Library Enums
 */

public enum PromoPlacement
{
	Mission_Page,
	Store_Page,
	Cash_Page,
	Upgrade_Page
}

public enum RequestPage
{
	Menu_Page,
	Game_Page
}

public enum OSNotificationPermission
{
	/// <summary>
	/// Explicit values fix each member's number even if the members are reordered.
	/// </summary>
	NotDetermined = 0,
	Denied = 1,
	Authorized = 2
}

public enum IronSourceBannerSize
{
	BANNER = 1,
	LARGE_BANNER = 2,
	RECTANGLE_BANNER = 3,
	/// <summary>
	/// Marked obsolete, so any use of this member draws a compiler warning.
	/// </summary>
	[System.ObsoleteAttribute] TABLET_BANNER = 4,
	SMART_BANNER = 5
}

public enum IronSourceBannerPosition {
	TOP = 1,
	BOTTOM = 2
}




public enum NativeDialogType
{
	/// <summary>
	/// NONE is listed last, so a default-initialized value is EXITPAGE rather than NONE.
	/// </summary>
	EXITPAGE,
	PROMOPAGE,
	SHAREPOPUP,
	RATEPOPUP,
	UPDATEPOPUP,
	NONE
}


public enum NativeShare
{
	FACEBOOK,
	TWITTER,
	WHATSAPP,
	INSTAGRAM,
	COMMON}
;

public enum RewardType_CaltaVo
{
	Revive,
	DoubleReward,
	FreeCoins,
	shopWatchVideo,
	CharacterUnlock
}
