using UnityEngine;

/// <summary>
/// Reads the letters of the save strings. Each letter stands for its place in the alphabet counted
/// from 0: "a" is not owned, "b" owned, and the speed states "b" to "f" are 1 to 5.
/// </summary>
public class DataManager : MonoBehaviour
{
    public static DataManager instance;

    void Awake()
    {
        instance = this;
    }

    public int IntFromAlphabet(string letter)
    {
        return letter[0] - 'a';
    }
}
