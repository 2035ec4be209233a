/// <summary>
/// Animation wrapper of one playable character.
/// </summary>
public interface PlayerCtrlInterface {
}
