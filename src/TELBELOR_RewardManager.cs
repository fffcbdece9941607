/*
 * Draws random rewards, either a kaiju body part or a consumable, into rewardList, turns them into
 * localized display names, and later pays them out into the game manager's player profile.
 * RewardRandomKaijuPart and RewardConsumable append entries, GetRewardName reads them back, and
 * GetAndGiveRewardGift credits one entry by index, so entries must be added before they are named
 * or granted. ClearRewards empties the list. m_lastPart is shared by RewardRandomKaijuPart and
 * GetRandomRewardName, so neither repeats the body part drawn just before by either one.
 */
using UnityEngine;
using System.Collections.Generic;

public class TELBELOR_RewardManager : MonoBehaviour 
{
    /// <summary>
    /// Values 1..5 are the non-money consumables drawn at random; Max is never drawn by the code
    /// here.
    /// </summary>
    public enum ConsumableReward
    {
        MoneyBag = 0,
        AmmoWeapon1 = 1,
        AmmoWeapon2 = 2,
        Shield = 3,
        NanoBots = 4,
        AirStrikes = 5,
        Max = 6
    };

    /// <summary>
    /// Size picks the granted amount in GetAndGiveRewardGift; rewards that never set it stay small,
    /// which is the zero default.
    /// </summary>
    public enum ConsumableSize
    {
        small = 0,
        medium = 1,
        large = 2
    };

    /// <summary>
    /// Draws use Head..Glands (0..6); None is the starting value of m_lastPart and matches no name
    /// or payout case.
    /// </summary>
    public enum KaijuBodyParts
    {
        Head = 0,
        Heart = 1,
        InnerOrgans = 2,
        Limbs = 3,
        Bones = 4,
        Skin = 5,
        Glands = 6,
        None = 7
    };

    /// <summary>
    /// Holds either a body part or a consumable with its size; IsBodyPart selects which fields are
    /// read, and the unused ones keep their default values.
    /// </summary>
    public struct Reward
    {
        public bool IsBodyPart;
        public KaijuBodyParts bodyPart;
        public ConsumableReward consumable;
        public ConsumableSize size;
    }

    //PUBLIC
    //you collect all the parts of a kaiju
    public int m_kaijuHeadValue = 200;
    /// <summary>
    /// Each part value here and on the neighbouring lines is added to profile.PPD when that part is
    /// granted and not cursed.
    /// </summary>
    public int m_kaijuHeartValue = 100;
    public int m_kaijuInnerOrgansValue = 50;
    public int m_kaijuLimbsValue = 100;
    public int m_kaijuBonesValue = 50;
    public int m_kaijuSkinValue = 50;
    public int m_kaijuGlandsValue = 100;

    //you get some money
    public int m_moneyBagValueMin = 50;
    /// <summary>
    /// A money bag pays a multiple of 10 from Min up to Max rounded down; see the MoneyBag case in
    /// GetAndGiveRewardGift.
    /// </summary>
    public int m_moneyBagValueMax = 100;

    //PRIVATE
    int m_lastPart = (int)KaijuBodyParts.None;

    /// <summary>
    /// Entries are filled in draw order, and the indices used by GetRewardName and
    /// GetAndGiveRewardGift refer to that order. Granting does not remove entries, so the same
    /// index can be granted twice.
    /// </summary>
    public List<Reward> rewardList = new List<Reward>();

    public void ClearRewards()
    {
        // m_lastPart keeps its value, so the next draw still avoids the last part drawn.
        rewardList.Clear();
    }

    public int RewardRandomKaijuPart()
    {
		// Starting at m_lastPart forces at least one draw. Range with int bounds excludes the
		// upper bound, so rew is 0..6, and the loop repeats until it differs from the previous
		// part. With m_lastPart at None (7), the first draw is always accepted.
		int rew = m_lastPart;
		while( rew == m_lastPart )
		{
			rew = UnityEngine.Random.Range( (int)KaijuBodyParts.Head, (int)KaijuBodyParts.Glands + 1 );
		}
		
		m_lastPart = rew;
        KaijuBodyParts reward = (KaijuBodyParts)rew;
        Reward rwd = new Reward();
        rwd.IsBodyPart = true;
        rwd.bodyPart = reward;
        rewardList.Add(rwd);
        // Returns the part as an int, matching the enum value stored in the list.
        return rew;
    }

    public int RewardConsumable()
    {
        Reward rwd = new Reward();
        rwd.IsBodyPart = false;
        // MoneyBag is chosen whenever consumables are blocked, and otherwise with a 0.4 chance;
        // its size is left at small.
        if (TELBELOR_GameManager.Instance.ConsumableRewardsBlocked() || UnityEngine.Random.Range(0.0f, 1.0f) <= 0.4f)
        {
            rwd.consumable = ConsumableReward.MoneyBag;
        }
        else
        {
            // Range(1, 6) with int bounds yields 1..5, so every non-money consumable is equally
            // likely.
            rwd.consumable = (ConsumableReward)UnityEngine.Random.Range( (int)ConsumableReward.MoneyBag+1, (int)ConsumableReward.AirStrikes+1 );
            if (rwd.consumable == ConsumableReward.AmmoWeapon1 || rwd.consumable == ConsumableReward.AmmoWeapon2)
            {
                // Ammo sizes are uniform over small, medium and large (0..2).
                rwd.size = (ConsumableSize)UnityEngine.Random.Range(0, (int)ConsumableSize.large + 1);
            }
            else
            {
                // Other consumables are small below 0.7, medium from 0.7 to 0.95 and large for the
                // rest, about 70/25/5 percent.
                float sizeRnd = UnityEngine.Random.Range(0.0f, 1.0f);
                if (sizeRnd < 0.7f)
                    rwd.size = ConsumableSize.small;
                else if (sizeRnd < 0.95f)
                    rwd.size = ConsumableSize.medium;
                else
                    rwd.size = ConsumableSize.large;
            }
        }

        rewardList.Add(rwd);
        // Returns the consumable as an int; the size is only visible through rewardList.
        return (int)rwd.consumable;
    }

    public string GetRewardName(int index)
    {
        // An index past the end logs an error and returns the literal none instead of a name.
        if (rewardList.Count <= index)
        {
            Debug.LogError("Index not found in reward list");
            return "none";
        }

        Reward reward = rewardList[index];
        return GetRewardName(reward);
    }
 
    public string GetRewardName(Reward reward)
    {
        // Stays not found for body part None or any unmatched value.
        string r = "not found";
        if (reward.IsBodyPart)
        {
            switch (reward.bodyPart)
            {
                case KaijuBodyParts.Bones:
                    r = Localization.instance.Get("RewardBone");
                    break;
                case KaijuBodyParts.Glands:
                    r = Localization.instance.Get("RewardGlands");
                    break;
                case KaijuBodyParts.Head:
                    r = Localization.instance.Get("RewardHead");
                    break;
                case KaijuBodyParts.Heart:
                    r = Localization.instance.Get("RewardHeart");
                    break;
                case KaijuBodyParts.InnerOrgans:
                    r = Localization.instance.Get("RewardInnerOrgans");
                    break;
                case KaijuBodyParts.Limbs:
                    r = Localization.instance.Get("RewardLimbs");
                    break;
                case KaijuBodyParts.Skin:
                    r = Localization.instance.Get("RewardSkin");
                    break;
            }
        }
        else
        {
            switch (reward.consumable)
            {
                case ConsumableReward.AirStrikes:
                    {
                        r = Localization.instance.Get("SupportItem_Name_HeavySupportBeacons");
                    } break;
                case ConsumableReward.AmmoWeapon1:
                    {
                        // Ammo weapon types are laid out two per player: the first is player*2 and
                        // the second is player*2+1, so player 1 maps to types 2 and 3. The type's
                        // enum name builds the localization key that is inserted into the
                        // RewardAmmo format string.
                        TELBELOR_GameManager.ProjectileWeaponType pWpnType = (TELBELOR_GameManager.ProjectileWeaponType)((int)TELBELOR_GameManager.Instance.GetSelectedPlayer() * 2);
                        string pWpnName = string.Format("ProjectileWeapon_Name_{0}", pWpnType.ToString());

                        r = string.Format(Localization.instance.Get("RewardAmmo"), Localization.instance.Get(pWpnName));
                    } break;
                case ConsumableReward.AmmoWeapon2:
                    {
                        TELBELOR_GameManager.ProjectileWeaponType pWpnType = (TELBELOR_GameManager.ProjectileWeaponType)((int)TELBELOR_GameManager.Instance.GetSelectedPlayer() * 2 + 1);
                        string pWpnName = string.Format("ProjectileWeapon_Name_{0}", pWpnType.ToString());

                        r = string.Format(Localization.instance.Get("RewardAmmo"), Localization.instance.Get(pWpnName));
                    } break;
                case ConsumableReward.MoneyBag:
                    {
                        r = Localization.instance.Get("RewardMoneyBag");
                    } break;
                case ConsumableReward.NanoBots:
                    {
                        r = Localization.instance.Get("SupportItem_Name_RepairNanoBots");
                    } break;
                case ConsumableReward.Shield:
                    {
                        r = Localization.instance.Get("SupportItem_Name_Shield");
                    } break;
            }
        }
        return r;
    }

    public string GetRandomRewardName(int index)
    {
        // Builds a throwaway reward only to get a name; nothing is added to rewardList and no size
        // is set.
        Reward reward = new Reward();

        // Indices 0 and 1 give body parts and anything higher gives a consumable; negative indices
        // count as below 2.
        if (index < 2)
        {

			// Uses the same no-repeat draw as RewardRandomKaijuPart and updates m_lastPart, so
			// calling this shifts which part the next real draw must avoid.
			int rew = m_lastPart;
			while( rew == m_lastPart )
			{
				rew = UnityEngine.Random.Range( (int)KaijuBodyParts.Head, (int)KaijuBodyParts.Glands + 1 );
			}
		
			m_lastPart = rew;
			KaijuBodyParts part = (KaijuBodyParts)rew;
            reward.IsBodyPart = true;
            reward.bodyPart = part;
        }
        else
        {
            // Draws 1..5, so a money bag is never named here.
            ConsumableReward consumable = (ConsumableReward)UnityEngine.Random.Range( (int)ConsumableReward.MoneyBag+1, (int)ConsumableReward.AirStrikes+1 );
            reward.IsBodyPart = false;
            reward.consumable = consumable;
        }

        return GetRewardName(reward);
    }


    public string GetAndGiveRewardGift(int index)
    {
        if (rewardList.Count <= index)
        {
            Debug.LogError("Index not found in reward list");
            return "none";
        }

        string r = "not found";
        Reward reward = rewardList[index];
        // Changes are made directly on the game manager's current profile; nothing in this method
        // saves it.
        PlayerProfile profile = TELBELOR_GameManager.Instance.m_playerProfile;
        bool cursed = false;

        // In a black market mission, body part gifts are cursed unless more parts were collected
        // than requested and the index is not 0. For example, collected 5 and requested 3 gives a
        // difference of 2: index 0 is cursed and index 1 is paid. With a difference of 0 or less,
        // every body part is cursed.
        if (TELBELOR_GameManager.Instance.IsInBlackMarketMission() && reward.IsBodyPart)
        {
            StoryManager.BlackMarketRequest request = TELBELOR_GameManager.Instance.GetBlackMarketRequestInfo();
            int difference = request.kaijuPartsCollected - request.kaijuPartsRequested;
            if (difference > 0 && index > 0)
                cursed = false;
            else
                cursed = true;
        }

        // A cursed gift only sets the RewardBlackMarket text; nothing is credited to the profile.
        if (cursed)
        {
            r = Localization.instance.Get("RewardBlackMarket");
        }
        else if (reward.IsBodyPart)
        {
            switch (reward.bodyPart)
            {
                // Each part credits its fixed value field to PPD and reports the amount after the
                // RewardMoney text; None credits nothing and leaves not found.
                case KaijuBodyParts.Bones:
                    {
                        int money = m_kaijuBonesValue;
                        profile.PPD += money;
                        r = string.Format("{0} {1}", Localization.instance.Get("RewardMoney"), money.ToString());
                    } break;
                case KaijuBodyParts.Glands:
                    {
                        int money = m_kaijuGlandsValue;
                        profile.PPD += money;
                        r = string.Format("{0} {1}", Localization.instance.Get("RewardMoney"), money.ToString());
                    } break;
                case KaijuBodyParts.Head:
                    {
                        int money = m_kaijuHeadValue;
                        profile.PPD += money;
                        r = string.Format("{0} {1}", Localization.instance.Get("RewardMoney"), money.ToString());
                    } break;
                case KaijuBodyParts.Heart:
                    {
                        int money = m_kaijuHeartValue;
                        profile.PPD += money;
                        r = string.Format("{0} {1}", Localization.instance.Get("RewardMoney"), money.ToString());
                    } break;
                case KaijuBodyParts.InnerOrgans:
                    {
                        int money = m_kaijuInnerOrgansValue;
                        profile.PPD += money;
                        r = string.Format("{0} {1}", Localization.instance.Get("RewardMoney"), money.ToString());
                    } break;
                case KaijuBodyParts.Limbs:
                    {
                        int money = m_kaijuLimbsValue;
                        profile.PPD += money;
                        r = string.Format("{0} {1}", Localization.instance.Get("RewardMoney"), money.ToString());
                    } break;
                case KaijuBodyParts.Skin:
                    {
                        int money = m_kaijuSkinValue;
                        profile.PPD += money;
                        r = string.Format("{0} {1}", Localization.instance.Get("RewardMoney"), money.ToString());
                    } break;
            }
        }
        else
        {
            switch (reward.consumable)
            {
                case ConsumableReward.AirStrikes:
                    {
                        // Air strike sizes add 1, 4 or 10 to AirSupportCount, each with its
                        // matching message key.
                        switch (reward.size)
                        {
                            case ConsumableSize.small:
                                {
                                    r = Localization.instance.Get("BMarket_HeavySupportBeacons1");
                                    profile.AirSupportCount++;
                                } break;
                                case ConsumableSize.medium:
                                {
                                    r = Localization.instance.Get("BMarket_HeavySupportBeacons4");
                                    profile.AirSupportCount += 4;
                                } break;
                                case ConsumableSize.large:
                                {
                                    r = Localization.instance.Get("BMarket_HeavySupportBeacons10");
                                    profile.AirSupportCount += 10;
                                } break;
                        }
                    } break;
                case ConsumableReward.AmmoWeapon1:
                    {
                        // Ammo goes to the selected player's first weapon slot, player*2; sizes
                        // add 1, 2 or 3 rounds, and the text shows 1x, 2x or 3x.
                        int w = (int)TELBELOR_GameManager.Instance.GetSelectedPlayer() * 2;
                        switch (reward.size)
                        {
                            case ConsumableSize.small:
                                {
                                    r = string.Format(Localization.instance.Get("RewardAmmo"), "1x");
									profile.rangeWeaponAmmo[w] += 1;
                                } break;
                            case ConsumableSize.medium:
                                {
                                    r = string.Format(Localization.instance.Get("RewardAmmo"), "2x");
									profile.rangeWeaponAmmo[w] += 2;
                                } break;
                            case ConsumableSize.large:
                                {
                                    r = string.Format(Localization.instance.Get("RewardAmmo"), "3x");
									profile.rangeWeaponAmmo[w] += 3;
                                } break;
                        }
                    } break;
                case ConsumableReward.AmmoWeapon2:
                    {
                        // Uses the second weapon slot, player*2+1, with the same amounts as above.
                        int w = (int)TELBELOR_GameManager.Instance.GetSelectedPlayer() * 2 + 1;
                        switch (reward.size)
                        {
                            case ConsumableSize.small:
                                {
                                    r = string.Format(Localization.instance.Get("RewardAmmo"), "1x");
									profile.rangeWeaponAmmo[w]++;
                                } break;
                            case ConsumableSize.medium:
                                {
                                    r = string.Format(Localization.instance.Get("RewardAmmo"), "2x");
									profile.rangeWeaponAmmo[w] += 2;
                                } break;
                            case ConsumableSize.large:
                                {
                                    r = string.Format(Localization.instance.Get("RewardAmmo"), "3x");
									profile.rangeWeaponAmmo[w] += 3;
                                } break;
                        }
                    } break;
                case ConsumableReward.MoneyBag:
                    {
                        // Int Range excludes its upper bound, so money is 50..109 with the
                        // defaults. Truncating to tens gives 50, 60, ..., 100, each covering ten
                        // values and so equally likely. For example, 87 becomes 80 and 109 becomes
                        // 100.
                        int money = UnityEngine.Random.Range(m_moneyBagValueMin, m_moneyBagValueMax + 10);
                        money = (money / 10) * 10;
						profile.PPD += money;
                        r = string.Format("{0} {1}", Localization.instance.Get("RewardMoney"), money.ToString());
                    } break;
                case ConsumableReward.NanoBots:
                    {
                        switch (reward.size)
                        {
                            // Nano bots add 0.3, 0.6 or 1 to NanoBotsAmount by size.
                            case ConsumableSize.small:
                                {
                                    r = Localization.instance.Get("BMarket_RepairNanoBotsS");
                                    profile.NanoBotsAmount += 0.3f;
                                } break;
                            case ConsumableSize.medium:
                                {
                                    r = Localization.instance.Get("BMarket_RepairNanoBotsM");
                                    profile.NanoBotsAmount += 0.6f;
                                } break;
                            case ConsumableSize.large:
                                {
                                    r = Localization.instance.Get("BMarket_RepairNanoBotsL");
                                    profile.NanoBotsAmount += 1;
                                } break;
                        }
                    } break;
                case ConsumableReward.Shield:
                    {
                        switch (reward.size)
                        {
                            // Shield uses the same 0.3, 0.6 and 1 steps on ShieldAmount.
                            case ConsumableSize.small:
                                {
                                    r = Localization.instance.Get("BMarket_Small_Shield");
                                    profile.ShieldAmount += 0.3f;
                                } break;
                            case ConsumableSize.medium:
                                {
                                    r = Localization.instance.Get("BMarket_Medium_Shield");
                                    profile.ShieldAmount += 0.6f;
                                } break;
                            case ConsumableSize.large:
                                {
                                    r = Localization.instance.Get("BMarket_Large_Shield");
                                    profile.ShieldAmount += 1;
                                } break;
                        }
                    } break;
            }
        }
        return r;
    }
 
    void OnDestroy()
    {
        
    }
}
