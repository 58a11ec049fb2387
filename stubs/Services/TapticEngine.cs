// Stand-in for the TapticEngine haptics plug-in: this machine has no vibration motor, so a
// trigger does nothing.
public static class TapticEngine
{
    public static void TriggerWarning() { }

    public static void TriggerError() { }
}
