/// <summary>
/// Animation wrapper of one pet kind.
/// </summary>
public interface PetInterface {
	void playIdle();
	void playRun();
	void playSp();
	void playCustom(string name);
}
