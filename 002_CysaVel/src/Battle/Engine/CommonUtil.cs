using System;
using System.Collections.Generic;
using UnityEngine;

namespace Battle.Engine
{
    /// <summary>
    /// Shared helpers of the battle: ground-plane geometry (angles turn about Y as Unity's euler
    /// Y does: 0 faces +Z, 90 faces +X), range tests, navmesh and ground checks, and parameter
    /// string parsing.
    /// </summary>
    public static class CommonUtil
    {
        /// <summary>
        /// Squared distance on the XZ plane.
        /// </summary>
        public static float SqrtDistanceNoY(Vector3 a, Vector3 b)
        {
            float dx = a.x - b.x;
            float dz = a.z - b.z;
            return dx * dx + dz * dz;
        }

        public static float DistanceNoY(Vector3 a, Vector3 b)
        {
            return Mathf.Sqrt(SqrtDistanceNoY(a, b));
        }

        /// <summary>
        /// v turned by angle degrees about Y; y is kept.
        /// </summary>
        public static Vector3 Rotation(Vector3 v, double angle)
        {
            double rad = angle * Math.PI / 180.0;
            double cos = Math.Cos(rad);
            double sin = Math.Sin(rad);
            return new Vector3((float)(v.x * cos + v.z * sin), v.y, (float)(-v.x * sin + v.z * cos));
        }

        /// <summary>
        /// The facing of an euler Y angle.
        /// </summary>
        public static Vector3 EulerTVector(double eulerY)
        {
            return Rotation(Vector3.forward, eulerY);
        }

        /// <summary>
        /// The euler Y angle of a facing, in [0, 360).
        /// </summary>
        public static float VectorTEuler(Vector3 dir)
        {
            double angle = Math.Atan2(dir.x, dir.z) * 180.0 / Math.PI;
            if (angle < 0)
                angle += 360;
            return (float)angle;
        }

        /// <summary>
        /// A point given in the frame of origin and forward (x to the right, z ahead) in world
        /// space; its height is local.y. dist is the offset from origin.
        /// </summary>
        public static Vector3 TransPosition(Vector3 local, Vector3 origin, Vector3 forward, out Vector3 dist)
        {
            Vector3 right = Rotation(forward, 90);
            Vector3 world = origin + right * local.x + forward * local.z;
            world.y = local.y;
            dist = world - origin;
            return world;
        }

        /// <summary>
        /// The vector from a to b less both radii (edge to edge); zero once the two circles
        /// touch. Negative radii lengthen it instead.
        /// </summary>
        public static Vector3 GetDistance(Vector3 a, double radiusA, Vector3 b, double radiusB)
        {
            Vector3 d = b - a;
            float length = d.magnitude;
            double edge = length - radiusA - radiusB;
            if (edge <= 0 || length == 0)
                return Vector3.zero;
            return d * (float)(edge / length);
        }

        public static Vector3 GetDistance(Vector3 a, double radiusA, Vector3 b, double radiusB, out double distance)
        {
            Vector3 d = GetDistance(a, radiusA, b, radiusB);
            distance = d.magnitude;
            return d;
        }

        /// <summary>
        /// Whether a circle of radius r at pos touches the circle of radius at center.
        /// </summary>
        public static bool PointIn360Circle(Vector3 pos, double r, Vector3 center, double radius)
        {
            return DistanceNoY(pos, center) <= radius + r;
        }

        /// <summary>
        /// Whether a circle of radius r at pos touches the sector at center, of the given radius,
        /// facing dir and angle degrees wide (360 or more: a full circle).
        /// </summary>
        public static bool PointInCircle(Vector3 pos, double r, Vector3 dir, Vector3 center, double radius, double angle)
        {
            float dist = DistanceNoY(pos, center);
            if (dist > radius + r)
                return false;
            if (angle >= 360 || dist <= r)
                return true;
            Vector3 to = pos - center;
            to.y = 0;
            Vector3 flat = new Vector3(dir.x, 0, dir.z);
            if (Vector3.Angle(flat, to) <= angle / 2)
                return true;
            // Outside the angle: touching one of the two edges still counts.
            return DistanceToSegment(pos, center, center + Rotation(flat.normalized, angle / 2) * (float)radius) <= r
                || DistanceToSegment(pos, center, center + Rotation(flat.normalized, -angle / 2) * (float)radius) <= r;
        }

        /// <summary>
        /// Whether a circle of radius r at pos touches the rectangle that starts at center and runs
        /// length along dir, width wide.
        /// </summary>
        public static bool PointInRectBySelect(Vector3 pos, double r, Vector3 dir, Vector3 center, double length, double width)
        {
            return PointInRect(pos, r, dir, center + Flat(dir) * (float)(length / 2), width, length);
        }

        /// <summary>
        /// Whether a circle of radius r at pos touches the rectangle centred at center that faces
        /// dir: length across dir, width along it.
        /// </summary>
        public static bool PointInRect(Vector3 pos, double r, Vector3 dir, Vector3 center, double length, double width)
        {
            Vector3 forward = Flat(dir);
            Vector3 right = Rotation(forward, 90);
            Vector3 to = pos - center;
            to.y = 0;
            return Math.Abs(Vector3.Dot(to, right)) <= length / 2 + r && Math.Abs(Vector3.Dot(to, forward)) <= width / 2 + r;
        }

        /// <summary>
        /// Whether pos lies in the convex quad p1-p2-p3-p4 on the XZ plane.
        /// </summary>
        public static bool PointInRectCenterAtDown(Vector3 pos, Vector3 p1, Vector3 p2, Vector3 p3, Vector3 p4)
        {
            float c1 = CrossXZ(p1, p2, pos), c2 = CrossXZ(p2, p3, pos), c3 = CrossXZ(p3, p4, pos), c4 = CrossXZ(p4, p1, pos);
            return (c1 >= 0 && c2 >= 0 && c3 >= 0 && c4 >= 0) || (c1 <= 0 && c2 <= 0 && c3 <= 0 && c4 <= 0);
        }

        /// <summary>
        /// Whether the offset (x, y) from the centre lies in the axis-aligned ellipse of half axes
        /// semiX and semiY.
        /// </summary>
        public static bool PointInEllipse(Vector3 point, float semiX, float semiY, float x, float y)
        {
            if (semiX <= 0 || semiY <= 0)
                return false;
            return (x * x) / (semiX * semiX) + (y * y) / (semiY * semiY) <= 1;
        }

        /// <summary>
        /// The nearest navmesh point within 10 units; false, with pos unchanged, when none.
        /// </summary>
        public static bool PositionValidate(Vector3 pos, out Vector3 validPos)
        {
            NavMeshHit hit;
            if (NavMesh.SamplePosition(pos, out hit, 10, NavMesh.AllAreas))
            {
                validPos = hit.position;
                return true;
            }
            validPos = pos;
            return false;
        }

        /// <summary>
        /// The ground of the MoveArea layer under pos, else above it, within 100 units; false,
        /// with pos unchanged, when neither is found.
        /// </summary>
        public static bool PositionOnMoveCollideValidate(Vector3 pos, out Vector3 validPos)
        {
            RaycastHit hit;
            int mask = 1 << LayerMask.NameToLayer("MoveArea");
            if (Physics.Raycast(pos, Vector3.down, out hit, 100f, mask) || Physics.Raycast(pos, Vector3.up, out hit, 100f, mask))
            {
                validPos = hit.point;
                return true;
            }
            validPos = pos;
            return false;
        }

        /// <summary>
        /// True when the straight walk from a to b leaves the navmesh.
        /// </summary>
        public static bool NavMeshRaycast(Vector3 a, Vector3 b)
        {
            NavMeshHit hit;
            return NavMesh.Raycast(a, b, out hit, NavMesh.AllAreas);
        }

        /// <summary>
        /// True when the straight walk from a to b stays on the navmesh; hitPos is where it stops.
        /// </summary>
        public static bool DetectLineInNavRange(Vector3 a, Vector3 b, out Vector3 hitPos)
        {
            NavMeshHit hit;
            bool blocked = NavMesh.Raycast(a, b, out hit, NavMesh.AllAreas);
            hitPos = hit.position;
            return !blocked;
        }

        /// <summary>
        /// Slides a move along a wall: when the walk from current to probe hits the navmesh edge,
        /// next is moved to current plus the part of the move along the edge, and true says it
        /// stands on the navmesh. With no wall, next is left as it is and true returned.
        /// </summary>
        public static bool CollidePosition(Vector3 current, ref Vector3 next, Vector3 probe)
        {
            NavMeshHit hit;
            if (!NavMesh.Raycast(current, probe, out hit, NavMesh.AllAreas))
                return true;
            Vector3 normal = new Vector3(hit.normal.x, 0, hit.normal.z);
            if (normal == Vector3.zero)
                return false;
            normal.Normalize();
            Vector3 move = next - current;
            move.y = 0;
            Vector3 slide = move - normal * Vector3.Dot(move, normal);
            if (slide == Vector3.zero)
                return false;
            Vector3 slidPos;
            if (!PositionValidate(current + slide, out slidPos) || NavMeshRaycast(current, slidPos))
                return false;
            next = slidPos;
            return true;
        }

        public static string[] GetSplitString(string str, char separator)
        {
            return str.Split(separator);
        }

        /// <summary>
        /// name:value entries into a dictionary; entries that do not split in two are skipped and a
        /// repeated name keeps its last value.
        /// </summary>
        public static Dictionary<string, string> GetDynamicParams(List<string> items)
        {
            Dictionary<string, string> vals = new Dictionary<string, string>();
            if (items == null)
                return vals;
            foreach (string item in items)
            {
                string[] kv = GetSplitString(item, ':');
                if (kv.Length == 2)
                    vals[kv[0]] = kv[1];
            }
            return vals;
        }

        /// <summary>
        /// Milliseconds as hours:minutes:seconds, e.g. 3725000 gives "01:02:05"; below 0 gives
        /// "00:00:00".
        /// </summary>
        public static string TimeToStr(long millisecond)
        {
            long seconds = Math.Max(0, millisecond / 1000);
            return string.Format("{0:D2}:{1:D2}:{2:D2}", seconds / 3600, seconds / 60 % 60, seconds % 60);
        }

        static Vector3 Flat(Vector3 dir)
        {
            return new Vector3(dir.x, 0, dir.z).normalized;
        }

        static float CrossXZ(Vector3 a, Vector3 b, Vector3 p)
        {
            return (b.x - a.x) * (p.z - a.z) - (b.z - a.z) * (p.x - a.x);
        }

        static float DistanceToSegment(Vector3 p, Vector3 a, Vector3 b)
        {
            Vector3 ab = new Vector3(b.x - a.x, 0, b.z - a.z);
            Vector3 ap = new Vector3(p.x - a.x, 0, p.z - a.z);
            float t = ab.sqrMagnitude == 0 ? 0 : Mathf.Clamp01(Vector3.Dot(ap, ab) / ab.sqrMagnitude);
            return (ap - ab * t).magnitude;
        }
    }
}
