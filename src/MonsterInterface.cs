/// <summary>
/// Animation wrapper of one monster kind: MonsterCtrl and MonsterCtrlSt2 play its clips through it.
/// </summary>
public interface MonsterInterface {
	void playIdle();
	void playRun();
	void playJump();
	void playShoot();
	void playDie();
	void playCustom(string name);
}
