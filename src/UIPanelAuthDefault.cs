/*
 * Holds references to the four auth buttons and has no logic of its own.
 */
using UnityEngine;

public class UIPanelAuthDefault : MonoBehaviour
{
    public GameObject ButtonRegister;
    public GameObject ButtonLogin;
    public GameObject ButtonLogout;
    public GameObject ButtonReset;

    void Start() {}

    void Update() {}
}
