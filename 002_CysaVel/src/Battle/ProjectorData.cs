/*
 * Holds a projectile's spawn data together with its skill's speed settings. The constructor copies
 * both from the instance data and the skill table row into plain properties.
 */
using UnityEngine;
using Battle.Engine;
using CysaVel;
namespace Battle
{
    public class ProjectorData
    {
        private long m_uid;
        private Vector3 m_initPos;
        private Vector3 m_targetPos;
        private Vector3 m_initForward;
        private ProjectCollideType m_collideType;
        private float m_speed;
        private float m_acceleratedSpeed;
        public long uid
        {
            get { return m_uid; }
            set { m_uid = value; }
        }

        public Vector3 initPos
        {
            get { return m_initPos; }
            set { m_initPos = value; }
        }

        public Vector3 targetPos
        {
            get { return m_targetPos; }
            set { m_targetPos = value; }
        }

        public Vector3 initForward
        {
            get { return m_initForward; }
            set { m_initForward = value; }
        }

        public ProjectCollideType collideType
        {
            get { return m_collideType; }
            set { m_collideType = value; }
        }

        public float speed
        {
            get { return m_speed; }
            set { m_speed = value; }
        }

        public float acceleratedSpeed
        {
            get { return m_acceleratedSpeed; }
            set { m_acceleratedSpeed = value; }
        }

        /// <summary>
        /// Position, direction, uid and collide type come from the instance data; speed and
        /// acceleration come from the skill table row.
        /// </summary>
        public ProjectorData(InstProjectData projectData, DictHeroSkillReleaseProject.Model skillProject)
        {
            //setData
            uid = projectData.uid;
            initPos = projectData.initPos;
            targetPos = projectData.targetPos;
            initForward = projectData.initForward;
            // The stored collide type is cast to the ProjectCollideType enum.
            collideType = (ProjectCollideType)projectData.collideType;
            // Speed values are narrowed to float on copy.
            speed = (float)skillProject.Speed;
            acceleratedSpeed = (float)skillProject.AccelerationSpeed;
        }
    }
}
