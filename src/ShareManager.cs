/*
 * Queues messages to show the player after events such as a new best score, a level up or an
 * achievement, and lets the front message be posted to Facebook for a currency reward. Each Share
 * method builds an element and appends it. The popup side reads the front element, then either
 * posts it with ShareInFacebook or drops it with RemoveShareElement. Posting logs in first when
 * needed, and the login and publish callbacks report success or failure by toggling the share and
 * waiting buttons.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShareManager
{

	/// <summary>
	/// Kind of queued message; on share or dismissal it chooses which analytics event is sent.
	/// </summary>
	enum ShareType
	{
		NewBestScore,
		LevelUp,
		NewJaeger,
		NewKaijuEncountered,
		StoryCompleted,
		Achievement,
		BlackMarketRequest,
	}
	
	/// <summary>
	/// One queued message: messageText is shown in game, facebookText is what gets posted, and
	/// isShare says whether sharing is offered.
	/// </summary>
	class ShareElement
	{
		public ShareType type;
		public string messageText;
		public string facebookText;
		public bool isShare;
	}
	
	List<ShareElement> m_newShares;
	/// <summary>
	/// The element being posted, held apart from the queue so the post still uses it if the front
	/// is removed meanwhile.
	/// </summary>
	ShareElement m_facebookShare;
	
	GameObject m_shareButton;
	GameObject m_waitingButton;
	
	/// <summary>
	/// Set by ShareInFacebook and cleared by RemoveShareElement; the publish callback only touches
	/// the buttons and popup while it is set.
	/// </summary>
	bool m_sharing;
	
	public ShareManager()
	{
		m_newShares = new List<ShareElement>();
	}
	
	public void ShareNewBestScore(int score)
	{
		ShareElement share = new ShareElement();
		share.type = ShareType.NewBestScore;
		share.isShare = true;
		// The in-game text is the localized message followed by the reward suffix, which is
		// formatted with the current share reward amount.
		string messageText = string.Format(Localization.instance.Get("FacebookNewBestScoreSurvival"),score);
		string shareReward = string.Format(Localization.instance.Get("FacebookShareSufix"),TELBELOR_GameManager.Instance.m_shareReward);
		share.messageText = string.Format("{0}{1}",messageText,shareReward);
		share.facebookText = string.Format(Localization.instance.Get("PostFacebookNewBestScoreSurvival"),score);
		m_newShares.Add(share);
	}
	
	public void ShareLevelUp(int level, string rewardText)
	{
		ShareElement share = new ShareElement();
		share.type = ShareType.LevelUp;
		share.isShare = true;
		string messageText = string.Format(Localization.instance.Get("FacebookLevelUp"),level);
		// The reward text is joined with a space before the share-reward suffix is appended.
		messageText = messageText+" "+rewardText;
		string shareReward = string.Format(Localization.instance.Get("FacebookShareSufix"),TELBELOR_GameManager.Instance.m_shareReward);
		share.messageText = string.Format("{0}{1}",messageText,shareReward);
		share.facebookText = string.Format(Localization.instance.Get("PostFacebookLevelUp"),level);
		m_newShares.Add(share);
	}
	
	public void ShareNewJaeger(string jaeger)
	{
		ShareElement share = new ShareElement();
		share.type = ShareType.NewJaeger;
		share.isShare = true;
		string messageText = string.Format(Localization.instance.Get("FacebookNewJaeger"),jaeger);
		string shareReward = string.Format(Localization.instance.Get("FacebookShareSufix"),TELBELOR_GameManager.Instance.m_shareReward);
		share.messageText = string.Format("{0}{1}",messageText,shareReward);
		share.facebookText = string.Format(Localization.instance.Get("PostFacebookNewJaeger"),jaeger);
		m_newShares.Add(share);
	}
	
	public void ShareNewKaijuEncountered(string kaiju)
	{
		ShareElement share = new ShareElement();
		share.type = ShareType.NewKaijuEncountered;
		share.isShare = true;
		string messageText = string.Format(Localization.instance.Get("FacebookNewKaijuEncountered"),kaiju);
		string shareReward = string.Format(Localization.instance.Get("FacebookShareSufix"),TELBELOR_GameManager.Instance.m_shareReward);
		share.messageText = string.Format("{0}{1}",messageText,shareReward);
		share.facebookText = string.Format(Localization.instance.Get("PostFacebookNewKaijuEncountered"),kaiju);
		m_newShares.Add(share);
	}
	
	public void ShareStoryCompleted()
	{
		ShareElement share = new ShareElement();
		share.type = ShareType.StoryCompleted;
		share.isShare = true;
		string messageText = Localization.instance.Get("FacebookStoryCompleted");
		string shareReward = string.Format(Localization.instance.Get("FacebookShareSufix"),TELBELOR_GameManager.Instance.m_shareReward);
		share.messageText = string.Format("{0}{1}",messageText,shareReward);
		share.facebookText = Localization.instance.Get("PostFacebookStoryCompleted");
		m_newShares.Add(share);
	}
	
	public void ShareAchievement(string achievement)
	{
		ShareElement share = new ShareElement();
		share.type = ShareType.Achievement;
		share.isShare = true;
		string messageText = string.Format(Localization.instance.Get("FacebookAchievement"),achievement);
		string shareReward = string.Format(Localization.instance.Get("FacebookShareSufix"),TELBELOR_GameManager.Instance.m_shareReward);
		share.messageText = string.Format("{0}{1}",messageText,shareReward);
		share.facebookText = string.Format(Localization.instance.Get("PostFacebookAchievement"),achievement);
		m_newShares.Add(share);
	}
	
	public void ShareBlackMarketRequestCompleted(int bonus)
	{
		ShareElement share = new ShareElement();
		share.type = ShareType.BlackMarketRequest;
		// Black market messages are shown only: no Facebook text is built and sharing is not
		// offered.
		share.isShare = false;
		share.messageText = string.Format(
			Localization.instance.Get("BlackMarketRequest_Completed"),
			bonus);
		m_newShares.Add(share);
	}
	
	/// <summary>
	/// Callers check this first, since the read methods below index the front element and throw on
	/// an empty queue.
	/// </summary>
	public bool HaveShareQueue()
	{
		return m_newShares.Count>0;
	}
	
	public string GetShareText()
	{
		return m_newShares[0].messageText;
	}
	
	public bool IsBlackMarketRequest()
	{
		return m_newShares[0].type==ShareType.BlackMarketRequest;
	}
	
	public bool CanMessageBeShared()
	{
		return m_newShares[0].isShare;
	}
	
	public void RemoveShareElement()
	{
		if(RalletecMobileAnalyticsManager.getInstance() != null)
		{
			// Dismissal sends a continue event only for achievement, kaiju and level-up messages;
			// other types send nothing.
			switch(m_newShares[0].type)
			{
				case ShareType.Achievement:
					RalletecMobileAnalyticsManager.getInstance().SendEvent("AchievementUnlock", "continue", null, null, null);
					break;
				
				case ShareType.NewKaijuEncountered:
					RalletecMobileAnalyticsManager.getInstance().SendEvent("IntelCardUnlock", "continue", null, null, null);
					break;
				
				case ShareType.LevelUp:
					// The event name uses the current player level; for example, level 7 gives
					// levelup_7.
					string evtName = string.Format("levelup_{0}", TELBELOR_GameManager.Instance.m_playerProfile.playerLevel.ToString());
					RalletecMobileAnalyticsManager.getInstance().SendEvent(evtName, "continue", null, null, null);
					break;
			}
		}
		
		// The front element leaves the queue before the buttons are reset.
		m_newShares.RemoveAt(0);
		
		if(m_shareButton != null)
		{
			m_shareButton.SetActive(true);
		}
		if(m_waitingButton != null)
		{
			m_waitingButton.SetActive(false);
		}
		
		// References are dropped and m_sharing cleared, so a later publish callback cannot change
		// these buttons or the popup.
		m_shareButton = null;
		m_waitingButton = null;
		m_sharing = false;
	}
	
	public void TestShare(string text)
	{
		// Test elements keep default fields: type is NewBestScore, the first enum member, and
		// isShare is false.
		ShareElement share = new ShareElement();
		share.messageText = text;
		share.facebookText = text;
		m_newShares.Add(share);
	}
	
	public void ShareInFacebook(GameObject shareButton, GameObject waitingButton)
	{
		if(RalletecMobileAnalyticsManager.getInstance() != null)
		{
			switch(m_newShares[0].type)
			{
				case ShareType.Achievement:
					RalletecMobileAnalyticsManager.getInstance().SendEvent("AchievementUnlock", "Share", null, null, null);
					break;
				
				case ShareType.NewKaijuEncountered:
					RalletecMobileAnalyticsManager.getInstance().SendEvent("IntelCardUnlock", "Share", null, null, null);
					break;
				
				case ShareType.LevelUp:
					string evtName = string.Format("levelup_{0}", TELBELOR_GameManager.Instance.m_playerProfile.playerLevel.ToString());
					RalletecMobileAnalyticsManager.getInstance().SendEvent(evtName, "Share", null, null, null);
					break;
			}
		}
		
		m_shareButton = shareButton;
		m_waitingButton = waitingButton;
		// The share button hides and the waiting button shows until a callback settles the post.
		m_shareButton.SetActive(false);
		m_waitingButton.SetActive(true);

		// The front element is captured here, so later queue changes do not alter what gets
		// posted.
		m_facebookShare = m_newShares[0];
		m_sharing = true;
		// Without a session, login runs first and its callback posts on success.
		if (!FBManager.Instance.IsLoggedIn())
		{
			FBManager.Instance.Login(null, FBLoginCallback);
		}
		else
		{
			PostInFacebook();
		}
	}

	void PostInFacebook()
	{
		// Posts the Facebook text of the captured element together with the game name, a picture
		// and a link.
		Dictionary<FBManager.FBPublishParams, object> publishParams = new Dictionary<FBManager.FBPublishParams, object>();
		publishParams.Add(FBManager.FBPublishParams.Name, Localization.instance.Get("Game_Name"));
		publishParams.Add(FBManager.FBPublishParams.Message, m_facebookShare.facebookText);
		publishParams.Add(FBManager.FBPublishParams.Picture, "http://www.game-studio.example/img/external/PR_game_icon_1024.png");
		publishParams.Add(FBManager.FBPublishParams.Link, "https://www.facebook.com/ExampleGamePage");
		Debug.Log("post in facebook");
		FBManager.Instance.PublishToFeed(publishParams, FBManager.FBAudience.All, FBPublishCallback);
	}
	
	void FBPublishCallback(FBManager.FBError error)
	{
		if (error == FBManager.FBError.Okay)
		{
			// The reward is paid on every successful post, even when m_sharing has already been
			// cleared.
			RewardPlayer();
			
			if(m_sharing)
			{
				if(m_shareButton != null)
				{
					// On success both buttons are hidden and the popup is told the share worked.
					m_shareButton.SetActive(false);
				}
				if(m_waitingButton != null)
				{
					m_waitingButton.SetActive(false);
				}
				
				TELBELOR_PopupInstance.Instance.OnShareOk();
			}
		}
		else
		{
			if(m_sharing)
			{
				if(m_shareButton != null)
				{
					// On failure the share button returns for another try and the popup is told
					// the share failed.
					m_shareButton.SetActive(true);
				}
				if(m_waitingButton != null)
				{
					m_waitingButton.SetActive(false);
				}
				
				TELBELOR_PopupInstance.Instance.OnShareFail();
			}
		}
	}
	
	void FBLoginCallback(FBManager.FBError error)
	{
		if (error == FBManager.FBError.Okay)
		{
			PostInFacebook();
		}
		else
		{
			// A failed login restores the buttons but leaves m_sharing set and does not notify the
			// popup.
			if(m_shareButton != null)
			{
				m_shareButton.SetActive(true);
			}
			if(m_waitingButton != null)
			{
				m_waitingButton.SetActive(false);
			}
		}
	}
	
	void RewardPlayer()
	{
		// Adds the share reward to the profile's PPD, then refreshes the profile labels and, when
		// the score screen exists, broadcasts GetExpLvlMoney to it.
		TELBELOR_GameManager.Instance.m_playerProfile.PPD += TELBELOR_GameManager.Instance.m_shareReward;
		if(SCR_GetSetLoccentPlayerInfo.Instance != null)
		{
			SCR_GetSetLoccentPlayerInfo.Instance.UpdateProfileLabels();
		}
		if(GameObject.Find( "02 ScoreScreen") != null)
		{
			GameObject.Find( "02 ScoreScreen").BroadcastMessage("GetExpLvlMoney", true);
		}
	}
}
