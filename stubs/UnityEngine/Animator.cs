// Stand-in for UnityEngine.Animator: the controller is scene data, so a trigger is only printed to standard output.
using System;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public void SetTrigger(string name)
        {
            Console.WriteLine("Animator " + gameObject.name + ": trigger " + name);
        }
    }
}
