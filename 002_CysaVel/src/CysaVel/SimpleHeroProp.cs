/*
 * Client copy of one hero's HP, MP and anger, loaded from the protobuf message of the same name.
 * GeneratePropDict builds a dictionary keyed by hero id, and UpdateData later overwrites an entry
 * in place.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CysaVel;
using CysaVel.UI;
using CysaVel.PB;

namespace CysaVel
{
    public class SimpleHeroProp
    {
        int m_heroId;
        double m_hp;
        double m_mp;
        double m_anger;

        public SimpleHeroProp()
        {

        }

        public bool IsDead
        {
            get
            {
                // HP of zero or below counts as dead.
                return m_hp <= 0;
            }
        }

        public int HeroId
        {
            get
            {
                return m_heroId;
            }
            set
            {
                m_heroId = value;
            }
        }
        public double HP
        {
            get
            {
                return m_hp;
            }
            set
            {
                m_hp = value;
            }
        }
        public double MP
        {
            get
            {
                return m_mp;
            }
            set
            {
                m_mp = value;
            }
        }
        public double Anger
        {
            get
            {
                return m_anger;
            }
            set
            {
                m_anger = value;
            }
        }
        public void InitData(CysaVel.PB.SimpleHeroProp msg)
        {
            m_heroId = msg.heroId;
            m_hp = msg.hp;
            m_mp = msg.mp;
            m_anger = msg.anger;
        }

        public void UpdateData(CysaVel.PB.SimpleHeroProp msg)
        {
            // Overwrites every field, including the hero id.
            InitData(msg);
        }

        public static Dictionary<int,SimpleHeroProp> GeneratePropDict(List<CysaVel.PB.SimpleHeroProp> props)
        {
            Dictionary<int, SimpleHeroProp> dict = new Dictionary<int, SimpleHeroProp>();
            foreach (CysaVel.PB.SimpleHeroProp msg in props)
            {
                SimpleHeroProp prop = new SimpleHeroProp();
                prop.InitData(msg);
                // Dictionary.Add throws ArgumentException when a hero id repeats in the list.
                dict.Add(prop.HeroId, prop);
            }

            return dict;
        }
    }
}
