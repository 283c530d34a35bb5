// Where the player fish swims.
public enum FishState {
	WaterSurface,
	UnderWater
}
