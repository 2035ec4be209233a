/*
 * Creates an empty Ui context in Awake and binds it to the NGUI root view.
 */
using EZData;
using UnityEngine;
 
public class Ui : Context
{
}
 
public class ViewModel : MonoBehaviour
{
    public NguiRootContext View;
 
    public Ui Context;
 
    void Awake()
    {
        Context = new Ui();
        View.SetContext(Context);
    }
}
