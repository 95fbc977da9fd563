/*
 * Empty MonoBehaviour with no members, so attaching it adds nothing.
 */
using UnityEngine;

namespace MyLibraryIkusei
{
    public class MyDebug : MonoBehaviour
    {

    }
}
