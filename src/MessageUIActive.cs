/*
 * Component whose click handler does nothing when its object is clicked.
 */
using UnityEngine;

public class MessageUIActive : MonoBehaviour
{

    void OnClick()
    {
    }
   
}
