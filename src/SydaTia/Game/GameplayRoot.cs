/*
 * A MonoBehaviour holding one private flag and no behavior of its own.
 */
using UnityEngine;
using DG.Tweening;
using Ixberex;

namespace SydaTia.Game
{
    public class GameplayRoot : MonoBehaviour
    {
        bool m_IsGame;


    }
}
