// Stand-in for NGUI: a label's text, a button's onClick list, and EventDelegate calling the named
// method on its target. The host delivers the click (EventDelegate.Execute(button.onClick)).
using System;
using System.Collections.Generic;
using UnityEngine;

public class UILabel : MonoBehaviour {
    public string text = "";
}

public class UIButton : MonoBehaviour {
    public List<EventDelegate> onClick = new List<EventDelegate>();
}

public class EventDelegate {
    private MonoBehaviour mTarget;
    private string mMethodName;

    public EventDelegate(MonoBehaviour target, string methodName) {
        mTarget = target;
        mMethodName = methodName;
    }

    /// <summary>
    /// Calls the named method on the target, private ones too.
    /// </summary>
    public void Execute() {
        if (!PlayerLoop.Call(mTarget, mMethodName)) {
            throw new MissingMethodException(mTarget.GetType().Name, mMethodName);
        }
    }

    public static void Execute(List<EventDelegate> list) {
        foreach (EventDelegate eventDelegate in list.ToArray()) {
            eventDelegate.Execute();
        }
    }
}
