/*
 * Collects the design results of one wall beam on one floor into a single object: standard forces
 * for each load case under two options, reinforcement arrays, a limit flag and hoop-bar values. In
 * the shown code, the private fields are filled only by LoadDesWallBeam. The other methods only
 * read them, so they are meant for an instance that LoadDesWallBeam returned.
 */
using RevitMiddle;
using System.Collections.Generic;
using System.Linq;

namespace RevitData
{
    public class Hi_DesWallBeam
    {
        //导荷后梁结果数据
        private List<Hi_DesElemForce> m_Force = new List<Hi_DesElemForce>();
        private Hi_DesElemAs m_Rein;
        private Hi_DesWallBeamAs m_ReinSpc;//梁配筋
        private bool m_bHasLimit;
        public static Hi_DesWallBeam LoadDesWallBeam(int nFlr, int nWallBeamID)
        {
            Hi_DesWallBeam desWall = new Hi_DesWallBeam();
            List<int> nLCList = Hi_LoadDesign.LoadLCNOs();
            // One counter is passed by reference to every force and reinforcement call, so each
            // call sees the value the previous call left in it.
            int nTmpLoadNum = 0;
            foreach(int nLC in nLCList)
            {
                // Each load case gives two entries, with Option set to 1 and 2. For example, three
                // load cases give six entries in m_Force, kept in load-case order.
                for (int i = 0; i < 2; i++)
                {
                    Hi_DesElemForce desWallForce = new Hi_DesElemForce();
                    desWallForce.nFlr = nFlr;
                    desWallForce.nID = nWallBeamID;
                    desWallForce.strLDCase = Hi_LoadDesign.GetLCName(nLC);
                    desWallForce.Option = i + 1;
                    // A fresh 9×6 array is allocated for each entry, so no two entries share
                    // storage.
                    desWallForce.Force = new float[9, 6];
                    Hi_DesginLoadData.dsnGetWallBeamStdForce(nFlr, nWallBeamID, nLC, desWallForce.Option,
                        ref nTmpLoadNum, desWallForce.Force);
                    desWall.m_Force.Add(desWallForce);
                }
            }

            desWall.m_Rein.nFlr = nFlr;
            desWall.m_Rein.nID = nWallBeamID;
            desWall.m_Rein.fpj = new float[9, 3, 3];
            desWall.m_Rein.fnl = new float[9, 3, 6];
            Hi_DesginLoadData.dsnGetWallBeamAs(nFlr, nWallBeamID, ref nTmpLoadNum, desWall.m_Rein.fpj, desWall.m_Rein.fnl);

            // A result of zero means no limit information; any other value sets the flag to true.
            if (Hi_DesginLoadData.dsnComHasLimitInf(nFlr, 6, nWallBeamID) == 0)//墙梁
            {
                desWall.m_bHasLimit = false;
            }
            else
            {
                desWall.m_bHasLimit = true;
            }
            Hi_DesginLoadData.dsnGetWallBeamAsVJM(nFlr, nWallBeamID, ref desWall.m_ReinSpc.fHoopBarJM,
                ref desWall.m_ReinSpc.fHoopBar, ref desWall.m_ReinSpc.fHoopBarJMRatio, ref desWall.m_ReinSpc.fHoopBarRatio);

            return desWall;
        }

        public bool FindWallBeamForce(string strLc, int nOpt, ref Hi_DesElemForce dDesFoc)
        {
            // The load-case name is matched by exact string equality, so a name that differs in
            // case or spacing finds nothing.
            IEnumerable<Hi_DesElemForce> desEle = m_Force.Where(beFc => beFc.strLDCase == strLc && beFc.Option == nOpt);
            if (desEle.Count() == 0)
            {
                // On a miss the ref argument keeps whatever value the caller passed in.
                return false;
            }

            // If several entries match, the earliest one added in LoadDesWallBeam wins.
            dDesFoc = desEle.First();
            return true;
        }

        public Hi_DesElemAs ReturnWallBeamAs()
        {
            return m_Rein;
        }
        public Hi_DesWallBeamAs ReturnWallBeamSpcAs()
        {
            return m_ReinSpc;
        }

        public bool HasLimit()
        {
            return m_bHasLimit;
        }
    }
}
