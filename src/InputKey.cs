using System;
using UnityEngine;

public abstract class InputKey : KeyboardKey
{
    // Base class for keys inputted by the user. 

    protected Action<InputKey> submitKey;

    protected int id;

    public int ID => this.id;

    public void SetID(int id) {
        this.id = id;
    }

    /// <summary>
    /// Requires submitKey from InitializeKey; passes this key so the handler knows which one was
    /// pressed.
    /// </summary>
    protected void SubmitKey() => submitKey(this);
}
