/// <summary>
/// Reward classes by their DictClassEnum number: money goes to the player (0), heroes are 1.
/// </summary>
public enum DictRewardClassEnum
{
	Money = DictClassEnum.Player,
	Hero = DictClassEnum.Hero
}
