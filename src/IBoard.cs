/// <summary>
/// Contract for a text holder that sets a string and reads it back.
/// </summary>
internal interface IBoard {
    void SetText(string str);

    string GetText();
}
