/// <summary>
/// Animation wrapper of one playable character.
/// </summary>
public interface PlayerCtrlInterface {
	void playIdle();
	void playRun();
	void playRolling();
	void playShot(Constants._ANGLE_TYPE type);
	void playDamaged();
	void playDie();
	void playReload(Constants._RELOAD_TYPE type);
}
