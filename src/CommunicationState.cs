/// <summary>
/// State of a communication with the game server.
/// </summary>
public enum CommunicationState {
}
