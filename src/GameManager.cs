using System;
using System.Collections.Generic;
using UnityEngine;
using EscapeEngine.UILogic;

namespace EscapeEngine
{
	/// <summary>
	/// The game's state across scenes, on an object that every level load keeps.
	/// </summary>
	public class GameManager : MonoBehaviour
	{
		//-----------------------------------------------------------------------------
		private static GameManager instance = null;

		public bool bIsAdsEnabled = true;
		// The level the level select menu opens at
		public int forcedUIStartLevelIndex = 0;
		// The scene each menu goes back to
		public Dictionary<TransitionMenuType, string> lastTransition = new Dictionary<TransitionMenuType, string>();
		public bool IsSecretRoom = false;
		// Set by play when every item is collected
		public bool IsItemCollected = false;
		// The open menu's controller, which registers itself
		public GameMenuController GameMenuController = null;

		public AudioManager AudioManager { get; private set; }
		public PurchaseHelper PurchaseHelper { get; private set; }
		//-----------------------------------------------------------------------------
		public static GameManager Instance
		{
			get
			{
				if (instance == null)
				{
					GameObject managerObject = new GameObject("GameManager");
					DontDestroyOnLoad(managerObject);
					instance = managerObject.AddComponent<GameManager>();
				}
				return instance;
			}
		}
		//-----------------------------------------------------------------------------
		private void Awake()
		{
			AudioManager = gameObject.AddComponent<AudioManager>();
			PurchaseHelper = new PurchaseHelper();
		}
		//-----------------------------------------------------------------------------
		public void IsInternetAvailable(Action available, Action notAvailable)
		{
			if (Application.internetReachability == NetworkReachability.NotReachable)
			{
				notAvailable();
			}
			else
			{
				available();
			}
		}
		//-----------------------------------------------------------------------------
		// Asks the store; the type's name is the product id.
		public bool IsItemPurchased(PurchaseIDType purchaseID)
		{
			return Store.IsOwned(purchaseID.ToString());
		}
		//-----------------------------------------------------------------------------
	}
}
