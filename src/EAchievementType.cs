/// <summary>
/// One value per achievement, in the order of AchievementManager's achievementSpecificName: the
/// value indexes that list and the profile's achievementsCompleted string.
/// </summary>
public enum EAchievementType
{
	MarkI,
	MarkII,
	MarkIII,
	MarkIV,
	MarkV,

	JapaneseTechnoTyrant,
	ChineseGoliath,
	AllAmericanTitan,
	SovietSlammer,
	AustralianBrawler,

	KaijuSeeker,
	KaijuCollector,
	KaijuHoarder,
	AxeheadKiller,
	KnifeheadKiller,
	MutavoreKiller,
	OtachiKiller,
	LeatherbackKiller,
	OnibabaKiller,
	ScunnerKiller,
	RaijuKiller,
	SlaternKiller,
	KaijuAssassin,
	KaijuAnnihilator,
	PacificSavior,

	KaijuSurvivor,
	KaijuDestroyer,
	ImmortalJaeger,

	AbsoluteBrawler,
	RangedExecutioner,
	RockSolidFighter,
	MasterDeflector,
	FriendsOnHighPlaces
}

public enum EAchievementEvent
{
	DefaultEvent
}
