/// <summary>
/// The gameplay camera's follow script.
/// </summary>
public class CamSmoothFollow : SmoothFollowCSharp {
}
