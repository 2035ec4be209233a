/*
 * Writes the user's invite count into TotalInviteCount using format text 14083.
 */
using UnityEngine;

public class InviteEvent : MonoBehaviour {

    public UILabel TotalInviteCount;

    public void SetCount()
    {
        TotalInviteCount.text = string.Format(WildShotConstController.getText(14083), Constants.user.InviteCount.ToString());
    }


}
