/*
 * Compile-time tuning numbers for battle stats and scene setup: attribute-to-stat factors, hit,
 * dodge and buff factors, combo values, layer names and attach heights. Being const, each value is
 * copied into the code that uses it when that code is compiled.
 */
namespace Battle
{
	public static class ConstData
	{
/// <summary>
/// These are doubles, so a float expression that uses one becomes a double, and a float caller
/// needs an explicit cast.
/// </summary>
public const double STR_LIFE = 35.0;
public const double STR_PHY_DEF = 0.10000000149011612;
public const double STR_MAGIC_DEF = 0.10000000149011612;
public const double INT_MAGIC_ATT = 1.5;
public const double INT_MAGIC_DEF = 0.10000000149011612;
public const double INT_MAGIC_CRIT = 0.4000000059604645;
public const double AGI_PHY_ATT = 0.6000000238418579;
public const double AGI_PHY_DEF = 0.20000000298023224;
public const double AGI_PHY_CRIT = 0.4000000059604645;
public const double STR_MAST_LIFE = 10.0;
public const double STR_MAST_PHYSICS_ATT = 0.6000000238418579;
public const double INT_MAST_PA = 0.5;
public const double INT_MAST_MA = 0.75;
public const double AGI_MAST_PA = 1.0;
public const double HIT_RATIO_FACTOR = 0.009999999776482582;
public const double TREAT_UP_FACTOR = 0.009999999776482582;
public const double DODGE_FACTOR = 0.004999999888241291;
public const double SILIENCE_IMMUNITY_FACTOR = 0.009999999776482582;
public const double BUFF_HIT_FACTOR1 = 10000.0;
public const double BUFF_HIT_FACTOR2 = 4.0;
public const double BUFF_HIT_FACTOR3 = 3.0;
public const double DODGE_FACTOR1 = 1000.0;
public const double CRIT1 = 1000.0;
public const double WITHSTOOD = 1000.0;
public const double float_hp_loss_percent = 0.25;
/// <summary>
/// The combo values are ints, so a division with them truncates unless one side is cast.
/// </summary>
public const int float_combo_loss = 30;
public const int combo_break_time = 1;
public const float cameraMaxDistance = 10f;
/// <summary>
/// Layer names kept as strings; a typo or rename only shows up when a lookup by name fails at run
/// time.
/// </summary>
public const string battleLayer = "Battle";
public const string uiLayer = "UI";
public const string battleRoleLayer = "BattleRole";
public const float m_targetPointDis = 5f;
/// <summary>
/// Heights measured up from the feet: head at 2.2 is above body at 0.9, and feet sit at 0.
/// </summary>
public const float headUpDis = 2.2f;
public const float bodyUpDis = 0.9f;
public const float feetUpDis = 0.0f;
public const float rideAniSpeed = 6f;
public const double rideRadius = 1.2000000476837158;
public const int equipLotteryFragmentId = 7001;
	}
}
