using UnityEngine;

public class SpaceObject : MonoBehaviour
{
    public int spaceObjectId;

    public virtual void OnClick()
    {
    }
}
