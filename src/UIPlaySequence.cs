/*
 * Holds a sequence content reference; its three methods have empty bodies.
 */
using UnityEngine;

public class UIPlaySequence : MonoBehaviour
{  
    public GameObject SequenceContent;

    void Start()
    {
    }

    void Update()
    {
    }
    
    public void PlaySequence()
    {
    }
}
