/// <summary>
/// Holds one level's display data: objective text, cash and XP rewards stored as strings, a gun
/// name, a locked flag and a recommended weapon index. Each property reads and writes its backing
/// field with no checks, and ToString joins the values into labeled lines.
/// </summary>
public class LevelDataModel
{
	private string objectiveText;
	private string RewardInCash;
	private string RewardInXP;
	private string GunNameForThisLevel;
	private bool isLocked;
	private int recomendedWeopenIndex;

	/// <summary>
	/// Leaves the strings null, the flag false and the index zero; ToString then prints null
	/// strings as empty text.
	/// </summary>
	public LevelDataModel()
	{
	}

	public LevelDataModel(string objectiveText, string RewardInCash, string RewardInXP, string GunNameForThisLevel,
		bool islocked, int recomendedWeapon)
	{
		this.objectiveText = objectiveText;
		this.RewardInCash = RewardInCash;
		this.RewardInXP = RewardInXP;
		this.GunNameForThisLevel = GunNameForThisLevel;
		isLocked = islocked;
		RecomendedWeopenIndex = recomendedWeapon;
	}

	public override string ToString()
	{
		// The recommended weapon index is not printed, and the flag prints as "True" or "False".
		return "Objective : " + objectiveText + "\nReward In Cash : " + RewardInCash + "\nReward In XP : " + RewardInXP +
			"\nGun Name : " + GunNameForThisLevel + "\nLocked Status : " + isLocked;
	}

	public string ObjectiveText
	{
		get { return objectiveText; }
		set { objectiveText = value; }
	}

	public string RewardINCash
	{
		get { return RewardInCash; }
		set { RewardInCash = value; }
	}

	public string RewardInXp
	{
		get { return RewardInXP; }
		set { RewardInXP = value; }
	}

	public string GunNameforThisLevel
	{
		get { return GunNameForThisLevel; }
		set { GunNameForThisLevel = value; }
	}

	public bool IsLockeD
	{
		get { return isLocked; }
		set { isLocked = value; }
	}


	public int RecomendedWeopenIndex
	{
		get { return recomendedWeopenIndex; }
		set { recomendedWeopenIndex = value; }
	}

}
