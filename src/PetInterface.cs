/// <summary>
/// Animation wrapper of one pet kind.
/// </summary>
public interface PetInterface {
}
