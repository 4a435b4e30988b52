/*
 * Defines serializable value types for configuration: share texts, exit and cross-promotion links,
 * ad delays, promo codes, discounts, menu ad exclusions, share and rate pop-ups, per-architecture
 * version strings and mini-game packages. The Serializable attribute lets Unity's serializer and
 * inspector fill these in. Copies of these structs are independent, but their List fields still
 * refer to the same list in every copy.
 */
using UnityEngine.Purchasing;
using UnityEngine;
using System;
using System.Collections.Generic;
 
/*
 * Library Structs
 */

#region WhatsApp
	[Serializable]
	public struct Share{
		public string FacebookShare;
		public string WhatsAppShare;
		public string TwitterShare;
	}
#endregion

#region Export-Import
	[Serializable]
	public struct ExitPage{
		public string Landscape_Link;
		public string Portrait_Link;
	}
#endregion

#region IronSrc
	[Serializable]
	public struct AdsDelay{
		public float AdToAdDelay;
		public float LevelCompletedDelay;
		public float LevelFailedDelay;
	}
#endregion

#region Promo
	[Serializable]
	public struct Promo{
		public bool isEnabled;
		public int PromoCoins;
		public string PromoCode;
	}
#endregion

#region Discount
	[Serializable]
	public struct Discount{
		public bool isAvailable;
		public string DisCountText;
	}
#endregion

#region menuAd
	[Serializable]
	public struct MenuAd
	{
		public List<string> excludeMenuAds;
		
		/// <summary>
		/// Held by value, so each MenuAd carries its own Caltavo fields.
		/// </summary>
		public Caltavo CaltaVoAd;
	}
#endregion

#region ReviewPopUp
	[Serializable]
	public struct SharePopUp
	{
		/// <summary>
		/// SharePopUp and RatePopUp have identical fields but are distinct types, so a value of one
		/// cannot be assigned to the other.
		/// </summary>
		public List<int> levelNumbers;
		public string message;
		public int Coins;
	}
#endregion

#region RatePopup
	[Serializable]
	 public struct RatePopUp
	{
		public List<int> levelNumbers;
		public string message;
		public int Coins;
	}
#endregion

#region version
	[Serializable]
	public struct Version
	{
		public string armv7;
		public string x86;
	}
#endregion

#region CaltaVo
	[Serializable]
	public struct Caltavo
	{
		public string Landscape_Link;
		public string Portrait_Link;
		public string PackageName;
	}
#endregion

#region MoreAndMiniGames
	[Serializable]
	public struct MiniMoreGames
	{
		public string folderLocation;
		public List<string> miniGamesPkg;
	}
#endregion
