// Stand-in for NeuroSky's ThinkGear connector and its headset, which no registry serves. The host
// hands in the headset's readings; they are raised as events only while connected.
using UnityEngine;

public class TGCConnectionController : MonoBehaviour
{
    public delegate void UpdateIntValueDelegate(int value);

    public event UpdateIntValueDelegate UpdatePoorSignalEvent;
    public event UpdateIntValueDelegate UpdateAttentionEvent;
    public event UpdateIntValueDelegate UpdateMeditationEvent;
    public event UpdateIntValueDelegate UpdateBlinkEvent;

    private bool connected;

    public void Connect()
    {
        connected = true;
    }

    public void Disconnect()
    {
        connected = false;
    }

    /// <summary>One reading of signal quality and eSense values, as the headset sends each second.</summary>
    public void Read(int poorSignal, int attention, int meditation)
    {
        if (connected)
        {
            UpdatePoorSignalEvent?.Invoke(poorSignal);
            UpdateAttentionEvent?.Invoke(attention);
            UpdateMeditationEvent?.Invoke(meditation);
        }
    }

    /// <summary>A blink, with its strength.</summary>
    public void Blink(int strength)
    {
        if (connected)
        {
            UpdateBlinkEvent?.Invoke(strength);
        }
    }
}
