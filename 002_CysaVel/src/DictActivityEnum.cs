/// <summary>
/// Activities whose red dot the read receipts switch off, by their activity type number.
/// </summary>
public enum DictActivityEnum
{
	CHARGE_WELFARE_Active = DictActivityTypeEnum.CHARGE_WELFARE,
	GROW_PLAN_Active = DictActivityTypeEnum.GROW_PLAN,
	CONSUME_GIFT_Active = DictActivityTypeEnum.CONSUME_GIFT,
	CHARGE_GIFT_ONCE_Active = DictActivityTypeEnum.CHARGE_GIFT_ONCE
}
