/*
 * Shows a rotating spinner while busy. StartSpinning disables the button and swaps HideTarget for
 * Spin, and StopSpinning reverses both steps.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIButtonAdminSpin : MonoBehaviour
{
    public GameObject Spin;
    public GameObject HideTarget;

    public float SpinSpeed = 1.0f;

    public void StartSpinning()
    {
        GetComponent<Button>().interactable = false;
        Spin.SetActive(true);
        HideTarget.SetActive(false);
    }

    public void StopSpinning()
    {
        GetComponent<Button>().interactable = true;
        Spin.SetActive(false);
        HideTarget.SetActive(true);
    }

    void Start()
    {
        Spin.SetActive(false);
    }

    void Update()
    {
        // Turns the spinner by SpinSpeed degrees each frame, so its speed follows the frame rate.
        Spin.transform.Rotate(Vector3.forward, SpinSpeed);
    }
}
