/// <summary>
/// Activity kinds as the server numbers them in the activity list. The code fixes 3 (month sign),
/// 6 (consume gift), 7 (single charge gift) and 8 (total charge gift); the others follow in the
/// order the activity page lists them. NONE and REFRESH open the page on its first tab.
/// </summary>
public enum DictActivityTypeEnum
{
	NONE = 0,
	REFRESH = 0,
	CHARGE_WELFARE = 1,
	GROW_PLAN = 2,
	MONTH_SIGN = 3,
	LEVEL_GIFT = 4,
	DAY_CHARGE_WELFARE = 5,
	CONSUME_GIFT = 6,
	CHARGE_GIFT_ONCE = 7,
	CHARGE_GIFT_ALL = 8,
	LEVEL_FUND = 9,
	RECRUIT_GOLD = 10,
	WEALTH_BOX = 11,
	FAMOUS_HERO = 12,
	MEMBERSHIP_SHOP = 13,
	TOTAL_LOGIN = 14,
	EXCHANGE_ACTIVITY = 15,
	CROWDFUNDING_ACTIVITY = 16,
	COUNT_ACTIVITY = 17,
	COUNT_WELFARE = 18
}
