using UnityEngine;

public class CursorScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Hides the cursor once on load; GameManager shows it again for menus.
        Cursor.visible = false;
    }

}
