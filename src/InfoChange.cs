using UnityEngine;
using UnityEngine.UI;

public class InfoChange : MonoBehaviour {
    public Text Name;
    public string[] Names;

    // Use this for initialization
    void Start () {
        
    }

    // Update is called once per frame
    void Update () {
        // CharachterId indexes Names directly, so Names needs at least 5 entries for ids 0 to 4.
        Name.text = Names[StaticVariables.CharachterId];
    }
}
