/*
 * Derives from CreditGameParamValidator without adding members. GameplayMgr registers an instance
 * with CreditTaskMgr.
 */
using Ixberex;
using UnityEngine;

namespace SydaTia.Game
{
    public class GameParamValidator : CreditGameParamValidator
    {
    }

}
