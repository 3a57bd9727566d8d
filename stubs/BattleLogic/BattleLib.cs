// Stand-in for the native battle library that client and server share: runs a battle round by round from the troops and skills it is given to a winner.
using System;
using System.Collections.Generic;

namespace BattleLogic
{
    /// <summary>
    /// The library's exported calls as plain static methods. Sides are 0 red, 1 blue, 2 neutral;
    /// warrior ids are side * 10000 + n, so ids below 10000 are red. Each round every living
    /// warrior walks to its nearest enemy and strikes it once in range; morale grows by one a
    /// round and pays for skills. A side with no living warriors loses; reaching the round limit
    /// (when above 0) ends the battle as a loss for red, the attacker.
    /// </summary>
    public static class BattleLib
    {
        // Action types and damage types as the client reads them.
        public const int ACT_BIRTHING = 4, ACT_GOTO = 5, ACT_ATTACK = 6, ACT_SKILLCAST = 7, ACT_DEAD = 8, ACT_WIN = 10;
        public const int DT_HAND2HAND = 3, DT_SHEJI = 7;
        public const int RM_MANUAL = 2, RM_REPLAY = 8;
        const int GID_SIDE_STEP = 10000;
        const int EQUIP_GID_BASE = 30000;
        const float MAX_MORALE = 100f;
        const float LONG_RANGE = 5f;

        public class Unit
        {
            public int gid, side, skillId, miliType, skillPriority, joinRound, controller;
            public float force, intel, hp, maxHp, x, y, range, speed;
            public bool dead, summoned;
            public float damage, cure, kills;
        }

        public class Target
        {
            public int skillIndex, param1, targetId;
            public float value;
        }

        public class Action
        {
            public int warriorId, type, value;
            public float x, y;
            public List<Target> targets = new List<Target>();
        }

        class Skill
        {
            public float needMorale;
            public float[] damage1 = new float[2], damage2 = new float[2], cure = new float[2];
            public int[] lifeRound = new int[2];
        }

        static List<Unit> s_units = new List<Unit>();
        static Dictionary<int, Skill> s_skills = new Dictionary<int, Skill>();
        static List<Action> s_actions = new List<Action>();
        static List<int[]> s_castQueue = new List<int[]>();
        static List<int[]>[] s_casts = { new List<int[]>(), new List<int[]>(), new List<int[]>() };
        static List<List<float[]>> s_verify = new List<List<float[]>>();
        static float[] s_morale = new float[3];
        static int[] s_auto = new int[3];
        static int[] s_nextGid = new int[3];
        static int s_round, s_limitRound, s_fps = 4, s_runMode, s_winner = -1, s_neutralBelong, s_nextEquip = EQUIP_GID_BASE;
        static bool s_finished;
        static float s_left = -1000f, s_top = -1000f, s_right = 1000f, s_bottom = 1000f;
        static Random s_rand = new Random(0);

        #region setup
        public static void SetFramesPerSecond(int fps) { s_fps = fps > 0 ? fps : 1; }
        public static int GetFramesPerSecond() { return s_fps; }
        public static void SetBattleArea(float left, float top, float right, float bottom)
        {
            s_left = Math.Min(left, right); s_right = Math.Max(left, right);
            s_top = Math.Min(top, bottom); s_bottom = Math.Max(top, bottom);
        }

        public static void AddSkillDesc(int id, int index, float needMorale, float damage1, float damage2, float cure, int lifeRound)
        {
            Skill skill;
            if (!s_skills.TryGetValue(id, out skill))
            {
                skill = new Skill();
                s_skills[id] = skill;
            }
            skill.needMorale = needMorale;
            skill.damage1[index] = damage1;
            skill.damage2[index] = damage2;
            skill.cure[index] = cure;
            skill.lifeRound[index] = lifeRound;
        }

        public static void ClearWarriors()
        {
            s_units.Clear();
            for (int i = 0; i < 3; i++)
                s_nextGid[i] = i * GID_SIDE_STEP;
        }

        public static void ClearSkillCastInfo()
        {
            s_castQueue.Clear();
            foreach (List<int[]> l in s_casts)
                l.Clear();
        }

        public static void BattleClear()
        {
            s_actions.Clear();
            s_verify.Clear();
            s_round = 0;
            s_limitRound = 0;
            s_runMode = 0;
            s_winner = -1;
            s_finished = false;
            s_nextEquip = EQUIP_GID_BASE;
            for (int i = 0; i < 3; i++)
            {
                s_morale[i] = 0;
                s_auto[i] = 1;
            }
        }

        public static void SetNeutralBelong(int side) { s_neutralBelong = side; }
        public static void SetRunMode(int mode) { s_runMode = mode; }
        public static void SetPlayerManual(int side, int auto) { s_auto[side] = auto; }
        public static void SetLimitRound(int limit) { s_limitRound = limit; }
        public static void AddSkillCastInfo(int side, int castFrame, int casterGid) { s_castQueue.Add(new int[] { side, castFrame, casterGid }); }
        public static int CreateEquipment() { return s_nextEquip++; }

        public static int AddWarrior(int side, float force, float intel, float troops, float morale, int skillId, int miliType,
            float x, float y, int skillPriority, float range, float speed, bool summoned, int controller, int joinRound)
        {
            Unit u = new Unit();
            u.gid = s_nextGid[side]++;
            u.side = side;
            u.force = force;
            u.intel = intel;
            u.hp = u.maxHp = troops;
            u.skillId = skillId;
            u.miliType = miliType;
            u.x = x;
            u.y = y;
            u.skillPriority = skillPriority;
            u.range = range;
            u.speed = speed;
            u.summoned = summoned;
            u.controller = controller;
            u.joinRound = joinRound;
            s_units.Add(u);
            s_morale[side] = Math.Max(s_morale[side], morale);
            return u.gid;
        }
        #endregion

        #region run
        public static void Fight(int randNum)
        {
            s_rand = new Random(randNum);
            s_round = 0;
            s_finished = false;
            s_winner = -1;
        }

        /// <summary>
        /// Resolves one round. redCaster is the red warrior the player asked to cast (-1 none).
        /// </summary>
        public static void GoNextRound(int redCaster)
        {
            if (s_finished)
                return;
            s_actions.Clear();
            s_round++;

            foreach (Unit u in s_units)
            {
                if (u.joinRound == s_round)
                    s_actions.Add(new Action { warriorId = u.gid, type = ACT_BIRTHING, x = u.x, y = u.y });
            }
            for (int side = 0; side < 3; side++)
                s_morale[side] = Math.Min(MAX_MORALE, s_morale[side] + 1);

            if ((s_runMode & RM_REPLAY) != 0)
            {
                foreach (int[] q in s_castQueue)
                {
                    if (q[1] == s_round)
                        Cast(Find(q[2]));
                }
            }
            else
            {
                if (redCaster >= 0)
                    Cast(Find(redCaster));
                for (int side = 0; side < 3; side++)
                {
                    if (side != 0 || s_auto[0] == 1 || (s_runMode & RM_MANUAL) == 0)
                        AutoCast(side);
                }
            }

            foreach (Unit u in s_units)
            {
                if (!IsActive(u))
                    continue;
                Unit target = Nearest(u);
                if (target == null)
                    continue;
                float dx = target.x - u.x, dy = target.y - u.y;
                float dist = (float)Math.Sqrt(dx * dx + dy * dy);
                if (dist > u.range)
                {
                    float step = Math.Min(dist - u.range, u.speed / s_fps);
                    u.x = Math.Clamp(u.x + dx / dist * step, s_left, s_right);
                    u.y = Math.Clamp(u.y + dy / dist * step, s_top, s_bottom);
                    s_actions.Add(new Action { warriorId = u.gid, type = ACT_GOTO, x = u.x, y = u.y });
                }
                else
                {
                    float dmg = Math.Max(1f, u.force * 0.25f * (0.9f + 0.2f * (float)s_rand.NextDouble()));
                    Action a = new Action { warriorId = u.gid, type = ACT_ATTACK, value = u.range > LONG_RANGE ? DT_SHEJI : DT_HAND2HAND, x = u.x, y = u.y };
                    Hit(u, target, dmg, 0, a);
                    s_actions.Add(a);
                }
            }

            foreach (Unit u in s_units)
            {
                if (!u.dead && u.hp <= 0)
                {
                    u.dead = true;
                    s_actions.Add(new Action { warriorId = u.gid, type = ACT_DEAD, x = u.x, y = u.y });
                }
            }

            bool redAlive = SideAlive(0), blueAlive = SideAlive(1);
            if (!redAlive || !blueAlive)
                Finish(blueAlive ? 1 : 0);
            else if (s_limitRound > 0 && s_round >= s_limitRound)
                Finish(1);

            List<float[]> frame = new List<float[]>();
            foreach (Unit u in s_units)
                frame.Add(new float[] { u.gid, u.dead ? 1 : 0, u.hp, u.force, u.intel, u.x, u.y, s_morale[u.side] });
            s_verify.Add(frame);
        }

        /// <summary>
        /// Runs the rest of the battle at once, as the server does to verify a client's result.
        /// </summary>
        public static void RunToEnd()
        {
            while (!s_finished)
                GoNextRound(-1);
        }

        public static void SetBlueSideWin()
        {
            Finish(1);
        }

        static void Finish(int winner)
        {
            s_finished = true;
            s_winner = winner;
            foreach (Unit u in s_units)
            {
                if (IsActive(u) && SideOf(u) == winner)
                    s_actions.Add(new Action { warriorId = u.gid, type = ACT_WIN, x = u.x, y = u.y });
            }
        }

        static int SideOf(Unit u)
        {
            return u.side == 2 ? s_neutralBelong : u.side;
        }

        static bool IsActive(Unit u)
        {
            return !u.dead && u.joinRound <= s_round;
        }

        static bool SideAlive(int side)
        {
            foreach (Unit u in s_units)
            {
                if (!u.dead && !u.summoned && SideOf(u) == side)
                    return true;
            }
            return false;
        }

        static Unit Nearest(Unit from)
        {
            Unit best = null;
            float bestDist = float.MaxValue;
            foreach (Unit u in s_units)
            {
                if (!IsActive(u) || SideOf(u) == SideOf(from))
                    continue;
                float d = (u.x - from.x) * (u.x - from.x) + (u.y - from.y) * (u.y - from.y);
                if (d < bestDist)
                {
                    bestDist = d;
                    best = u;
                }
            }
            return best;
        }

        static void Hit(Unit from, Unit to, float dmg, int skillIndex, Action a)
        {
            dmg = Math.Min(dmg, Math.Max(0f, to.hp));
            to.hp -= dmg;
            from.damage += dmg;
            if (to.hp <= 0)
                from.kills++;
            a.targets.Add(new Target { skillIndex = skillIndex, targetId = to.gid, value = dmg });
        }

        static void AutoCast(int side)
        {
            Unit best = null;
            foreach (Unit u in s_units)
            {
                if (IsActive(u) && u.side == side && CanCast(u) && (best == null || u.skillPriority > best.skillPriority))
                    best = u;
            }
            Cast(best);
        }

        static bool CanCast(Unit u)
        {
            Skill skill;
            return u != null && IsActive(u) && s_skills.TryGetValue(u.skillId, out skill) && s_morale[u.side] >= skill.needMorale;
        }

        static void Cast(Unit u)
        {
            if (!CanCast(u))
                return;
            Skill skill = s_skills[u.skillId];
            s_morale[u.side] -= skill.needMorale;
            s_casts[u.side].Add(new int[] { s_round, u.gid });
            Action a = new Action { warriorId = u.gid, type = ACT_SKILLCAST, value = u.skillId, x = u.x, y = u.y };
            for (int i = 0; i < 2; i++)
            {
                float dmg = skill.damage1[i] + skill.damage2[i] * u.force;
                float cure = skill.cure[i] * u.intel;
                foreach (Unit t in s_units)
                {
                    if (!IsActive(t))
                        continue;
                    if (dmg > 0 && SideOf(t) != SideOf(u))
                        Hit(u, t, dmg, i, a);
                    else if (cure > 0 && SideOf(t) == SideOf(u))
                    {
                        float c = Math.Min(cure, t.maxHp - t.hp);
                        t.hp += c;
                        u.cure += c;
                        a.targets.Add(new Target { skillIndex = i, targetId = t.gid, value = c });
                    }
                }
            }
            s_actions.Add(a);
        }
        #endregion

        #region queries
        public static Unit Find(int gid)
        {
            foreach (Unit u in s_units)
            {
                if (u.gid == gid)
                    return u;
            }
            return null;
        }

        public static int GetSide(int gid)
        {
            Unit u = Find(gid);
            return u == null ? -1 : u.side;
        }

        public static int GetWarriorCount(int side)
        {
            int n = 0;
            foreach (Unit u in s_units)
            {
                if (u.side == side)
                    n++;
            }
            return n;
        }

        public static bool GetBattleFinished() { return s_finished; }
        public static bool GetRedSideWin() { return s_finished && s_winner == 0; }
        public static int GetCurResolvedRound() { return s_round; }
        public static int GetMorale(int side) { return (int)s_morale[side]; }

        /// <summary>
        /// Red's stars: one for the win, one when no red warrior fell, one when red keeps half
        /// its troops.
        /// </summary>
        public static int GetBattleStars()
        {
            if (!GetRedSideWin())
                return 0;
            int stars = 1;
            float hp = 0, maxHp = 0;
            bool lost = false;
            foreach (Unit u in s_units)
            {
                if (u.side != 0 || u.summoned)
                    continue;
                hp += Math.Max(0f, u.hp);
                maxHp += u.maxHp;
                lost |= u.dead;
            }
            if (!lost)
                stars++;
            if (hp * 2 >= maxHp)
                stars++;
            return stars;
        }

        public static float GetSkillDamage(int skillId, int index, float value)
        {
            Skill skill;
            return s_skills.TryGetValue(skillId, out skill) ? skill.damage1[index] + skill.damage2[index] * value : 0f;
        }

        public static float GetSkillCure(int skillId, int index, float intel)
        {
            Skill skill;
            return s_skills.TryGetValue(skillId, out skill) ? skill.cure[index] * intel : 0f;
        }

        public static int GetSkillTime(int skillId, int index)
        {
            Skill skill;
            return s_skills.TryGetValue(skillId, out skill) ? skill.lifeRound[index] / s_fps : 0;
        }

        public static List<int[]> GetSkillCasts(int side) { return s_casts[side]; }
        public static List<Action> GetActions() { return s_actions; }
        public static List<List<float[]>> GetVerifyFrames() { return s_verify; }
        public static List<Unit> GetWarriors() { return s_units; }
        #endregion
    }
}
