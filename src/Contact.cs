/// <summary>
/// A contact between two units, passed to the contact hooks of their skills.
/// </summary>
public class Contact
{
}
