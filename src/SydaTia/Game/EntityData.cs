/*
 * Base for per-entity data, holding the EntityBase passed in at construction.
 */
using UnityEngine;

namespace SydaTia.Game
{
    public class EntityData
    {
        protected EntityBase m_Owner;

        public EntityData(EntityBase owner)
        {
            m_Owner = owner;
        }
    }
}
