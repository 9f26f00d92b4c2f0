/*
 * Loads one wall element (a Hi_WallBeam, Hi_WallBody or Hi_CntEdgeM) into
 * RevitMiddle.rMid_AudiWall and runs single checks on it, returning each check's results as a list
 * of Hi_AudiInfo. Each constructor subtracts 1 from the element's FlrNo() to get a floor index and
 * passes it with the element ID to the matching loader. Every public method then runs one
 * rMid_AudiWall check and collects the results through AssemAudiInfo. The methods fall into three
 * groups by prefix: WBdy, WBe and EdgM. The instance records neither the element nor its kind, so
 * matching a check group to the loaded element is up to the caller.
 */
using System.Collections.Generic;


namespace RevitData
{
    public class rData_AudiWallInfo
    {
        /// <summary>
        /// FlrNo() 1 becomes index 0. No range check is made here, so the loader receives whatever
        /// FlrNo() - 1 yields.
        /// </summary>
        public rData_AudiWallInfo(Hi_WallBeam wBeSpan)
        {
            int nFlrIdx = wBeSpan.FlrNo() - 1;
            int nBeID = wBeSpan.ID();
            RevitMiddle.rMid_AudiWall.WBe_LoadData(nFlrIdx, nBeID);
        }

        /// <summary>
        /// Uses the same floor conversion, routed to WBdy_LoadData. The AudiWBdy_ methods call the
        /// WBdy_ checks that share this loader's prefix.
        /// </summary>
        public rData_AudiWallInfo(Hi_WallBody wBdySpan)
        {
            int nFlrIdx = wBdySpan.FlrNo() - 1;
            int nBdyID = wBdySpan.ID();
            RevitMiddle.rMid_AudiWall.WBdy_LoadData(nFlrIdx,nBdyID);
        }

        /// <summary>
        /// Loads through WEdgeM_LoadData. The AudiEdgM_ methods call the WEdgM_ checks on
        /// rMid_AudiWall.
        /// </summary>
        public rData_AudiWallInfo(Hi_CntEdgeM cntEdgM)
        {
            int nFlrIdx = cntEdgM.FlrNo() - 1;
            int nEdgMID = cntEdgM.ID();

            RevitMiddle.rMid_AudiWall.WEdgeM_LoadData(nFlrIdx, nEdgMID);
        }

        /// <summary>
        /// Reads ResultNum and, for each index from 0 to num - 1, builds one Hi_AudiInfo from
        /// DetailInfo, ReasonCode and ReasonLevel. A count of 0 or less gives an empty list. It
        /// reads what rMid_AudiWall holds at call time, so it is called only right after a check.
        /// </summary>
        private List<Hi_AudiInfo> AssemAudiInfo()
        {
            List<Hi_AudiInfo> lisInfo = new List<Hi_AudiInfo>();
            int num = RevitMiddle.rMid_AudiWall.ResultNum();
            for(int i = 0; i < num; i++)
            {
                Hi_AudiInfo audiInfo = new Hi_AudiInfo();
                audiInfo.ReasonDetail = RevitMiddle.rMid_AudiWall.DetailInfo(i);
                audiInfo.ReasonCode = RevitMiddle.rMid_AudiWall.ReasonCode(i);
                audiInfo.ReasonLevel = RevitMiddle.rMid_AudiWall.ReasonLevel(i);

                lisInfo.Add(audiInfo);
            }

            return lisInfo;
        }

        /// <summary>
        /// Each public method pairs one check call with AssemAudiInfo, check first, because the
        /// results are read after the check runs.
        /// </summary>
        public List<Hi_AudiInfo> AudiWBdy_VerDia()
        {
            RevitMiddle.rMid_AudiWall.WBdy_VerDia();
            return AssemAudiInfo();
        }

        public List<Hi_AudiInfo> AudiWBdy_HorDia()
        {
            RevitMiddle.rMid_AudiWall.WBdy_HorDia();

            return AssemAudiInfo();
        }

        public List<Hi_AudiInfo> AudiWBdy_HorRatio()
        {
            RevitMiddle.rMid_AudiWall.WBdy_HorRatio();

            return AssemAudiInfo();
        }

        public List<Hi_AudiInfo> AudiWBdy_VerRatio()
        {
            RevitMiddle.rMid_AudiWall.WBdy_VerRatio();

            return AssemAudiInfo();
        }

        public List<Hi_AudiInfo> AudiWBdy_HorRowDis()
        {
            RevitMiddle.rMid_AudiWall.WBdy_HorRowDis();

            return AssemAudiInfo();
        }

        public List<Hi_AudiInfo> AudiWBdy_VerRowDis()
        {
            RevitMiddle.rMid_AudiWall.WBdy_VerRowDis();

            return AssemAudiInfo();
        }

        public List<Hi_AudiInfo> AudiWBdy_FBRowNum()
        {
            RevitMiddle.rMid_AudiWall.WBdy_FBRowNum();

            return AssemAudiInfo();
        }

        public List<Hi_AudiInfo> AudiWBdy_LaDia()
        {
            RevitMiddle.rMid_AudiWall.WBdy_LaDia();

            return AssemAudiInfo();
        }

        public List<Hi_AudiInfo> AudiWBdy_LaDis()
        {
            RevitMiddle.rMid_AudiWall.WBdy_LaDis();

            return AssemAudiInfo();
        }

        public List<Hi_AudiInfo> AudiWBdy_HorJSArea()
        {
            RevitMiddle.rMid_AudiWall.WBdy_HorJSArea();

            return AssemAudiInfo();
        }

        public List<Hi_AudiInfo> AudiWBdy_VerJSArea()
        {
            RevitMiddle.rMid_AudiWall.WBdy_VerJSArea();

            return AssemAudiInfo();
        }

        /// <summary>
        /// The methods from here run the WBe_ checks, which share the wall-beam loader's prefix.
        /// </summary>
        public List<Hi_AudiInfo> AudiWBe_HoopDia()
        {
            RevitMiddle.rMid_AudiWall.WBe_HoopDia();

            return AssemAudiInfo();
        }

        public List<Hi_AudiInfo> AudiWBe_HoopZhiDis()
        {
            RevitMiddle.rMid_AudiWall.WBe_HoopZhiDis();

            return AssemAudiInfo();
        }

        public List<Hi_AudiInfo> AudiWBe_HoopDis()
        {
            RevitMiddle.rMid_AudiWall.WBe_HoopDis();

            return AssemAudiInfo();
        }

        public List<Hi_AudiInfo> AudiWBe_MBDia()
        {
            RevitMiddle.rMid_AudiWall.WBe_MBDia();

            return AssemAudiInfo();
        }

        public List<Hi_AudiInfo> AudiWBe_MBRatio()
        {
            RevitMiddle.rMid_AudiWall.WBe_MBRatio();

            return AssemAudiInfo();
        }

        public List<Hi_AudiInfo> AudiWBe_YaoDia()
        {
            RevitMiddle.rMid_AudiWall.WBe_YaoDia();

            return AssemAudiInfo();
        }

        public List<Hi_AudiInfo> AudiWBe_YaoRatio()
        {
            RevitMiddle.rMid_AudiWall.WBe_YaoRatio();

            return AssemAudiInfo();
        }

        public List<Hi_AudiInfo> AudiWBe_YaoDis()
        {
            RevitMiddle.rMid_AudiWall.WBe_YaoDis();

            return AssemAudiInfo();
        }

        public List<Hi_AudiInfo> AudiWBe_CrossDia()
        {
            RevitMiddle.rMid_AudiWall.WBe_CrossDia();

            return AssemAudiInfo();
        }

        public List<Hi_AudiInfo> AudiWBe_CrossNum()
        {
            RevitMiddle.rMid_AudiWall.WBe_CrossNum();

            return AssemAudiInfo();
        }

        /// <summary>
        /// The four JS checks are separate calls, and each returns only the results read after its
        /// own call.
        /// </summary>
        public List<Hi_AudiInfo> AudiWBe_JS1()
        {
            RevitMiddle.rMid_AudiWall.WBe_JS1();

            return AssemAudiInfo();
        }

        public List<Hi_AudiInfo> AudiWBe_JS2()
        {
            RevitMiddle.rMid_AudiWall.WBe_JS2();

            return AssemAudiInfo();
        }

        public List<Hi_AudiInfo> AudiWBe_JS3()
        {
            RevitMiddle.rMid_AudiWall.WBe_JS3();

            return AssemAudiInfo();
        }

        public List<Hi_AudiInfo> AudiWBe_JS4()
        {
            RevitMiddle.rMid_AudiWall.WBe_JS4();

            return AssemAudiInfo();
        }

        /// <summary>
        /// From here on are the WEdgM_ checks, used with the Hi_CntEdgeM constructor's load.
        /// </summary>
        public List<Hi_AudiInfo> AudiEdgM_HoopDia()
        {
            RevitMiddle.rMid_AudiWall.WEdgM_HoopDia();

            return AssemAudiInfo();
        }

        public List<Hi_AudiInfo> AudiEdgM_HoopGap()
        {
            RevitMiddle.rMid_AudiWall.WEdgM_HoopGap();

            return AssemAudiInfo();
        }

        public List<Hi_AudiInfo> AudiEdgM_HoopRatio()
        {
            RevitMiddle.rMid_AudiWall.WEdgM_HoopRatio();

            return AssemAudiInfo();
        }

        public List<Hi_AudiInfo> AudiEdgM_MBDia()
        {
            RevitMiddle.rMid_AudiWall.WEdgM_MBDia();

            return AssemAudiInfo();
        }

        public List<Hi_AudiInfo> AudiEdgM_MBNum()
        {
            RevitMiddle.rMid_AudiWall.WEdgM_MBNum();

            return AssemAudiInfo();
        }

        public List<Hi_AudiInfo> AudiEdgM_MBRatio()
        {
            RevitMiddle.rMid_AudiWall.WEdgM_MBRatio();

            return AssemAudiInfo();
        }

        /// <summary>
        /// Last of the EdgM group. It runs the single WEdgM_JS check and returns its results the
        /// same way as the others.
        /// </summary>
        public List<Hi_AudiInfo> AudiEdgM_JS()
        {
            RevitMiddle.rMid_AudiWall.WEdgM_JS();

            return AssemAudiInfo();
        }

    }
}
