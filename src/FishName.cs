// Kind of fish, set by the flock generator on its prey and attackers.
public enum FishName {
	AttackedFish
}
