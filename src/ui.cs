using UnityEngine;

public class ui : MonoBehaviour
{
    public gamelogic g;
}
