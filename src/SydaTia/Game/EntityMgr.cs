/*
 * Singleton registry that gives each entity an increasing id from 0, ticks the registered entities
 * in list order, and disposes an entity when it is unregistered.
 */
using Ixberex;
using System.Collections.Generic;

namespace SydaTia.Game
{
    public class EntityMgr : TSingleton<EntityMgr>
    {
        List<EntityBase> _entities = new List<EntityBase>();
        int _nCounter;

        public void RegisterEntity(EntityBase entity)
        {
            // Ids are never reused. Registering the same entity again gives it a new id and a
            // second list entry.
            entity.EntityID = _nCounter++;
            _entities.Add(entity);
        }

        public void UnRegisterEntity(EntityBase entity)
        {
            _entities.Remove(entity);
            entity.Dispose();
        }

        public void Tick(float fDeltaTime)
        {
            for (int i = 0; i < _entities.Count; i++)
            {
                _entities[i].Tick(fDeltaTime);
            }
        }
    }
}
