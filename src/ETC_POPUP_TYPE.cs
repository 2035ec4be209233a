/// <summary>
/// Kinds of UIManager.MessgePopUp beyond the text popup: 2 is the server-communication popup.
/// </summary>
public enum ETC_POPUP_TYPE {
	ETC_POPUP_TYPE_CTRLS = 2
}
