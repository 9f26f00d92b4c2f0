/*
 * Runs single checks on one column span through the static Hi_AudiColumn calls and returns each
 * check's results as a list of Hi_AudiInfo. The constructor passes the span's CntColID and ID to
 * Hi_AudiColumn.LoadColSpan. Each public method then starts one check and at once reads the
 * results back through ScrapeAudiInfo. The instance keeps no fields, so later calls know the span
 * only through whatever Hi_AudiColumn holds after the load. The constructor therefore has to run
 * before any check.
 */
using System.Collections.Generic;
using System.Data.SQLite;
using RevitMiddle;

namespace RevitData
{
    public class Hi_AudiColumnInfo
    {
        /// <summary>
        /// Passes CntColID first and the span's own ID second. The colSpan object itself is not
        /// kept.
        /// </summary>
        public Hi_AudiColumnInfo(Hi_ColSpan colSpan)
        {
            int cntColID = colSpan.CntColID();
            int spanId = colSpan.ID();
            Hi_AudiColumn.LoadColSpan(cntColID, spanId);
        }

        /// <summary>
        /// Reads ResultNum, then fetches detail, level and code for each index from 0 to num - 1,
        /// building one Hi_AudiInfo per index. When num is 0 or below, the loop never runs and an
        /// empty list comes back. It reads whatever Hi_AudiColumn holds at call time, so it has to
        /// follow the check call.
        /// </summary>
        private List<Hi_AudiInfo> ScrapeAudiInfo()
        {
            List<Hi_AudiInfo> lisInfo = new List<Hi_AudiInfo>();
            int num = Hi_AudiColumn.ResultNum();
            for(int i = 0; i < num; i++)
            {
                Hi_AudiInfo audiInfo = new Hi_AudiInfo();
                audiInfo.ReasonDetail = Hi_AudiColumn.ReasonDetail(i);
                audiInfo.ReasonLevel = Hi_AudiColumn.ReasonLevel(i);
                audiInfo.ReasonCode = Hi_AudiColumn.ReasonCode(i);
                lisInfo.Add(audiInfo);
            }

            return lisInfo;
        }

        /// <summary>
        /// Every public method below has the same two steps: run one check on the loaded span, then
        /// collect its results with ScrapeAudiInfo.
        /// </summary>
        public List<Hi_AudiInfo> AudiColMainRbDia()
        {
            Hi_AudiColumn.AudiColMainRbDia();

            return ScrapeAudiInfo();
        }

        public List<Hi_AudiInfo> AudiColMainRbSpace()
        {
            Hi_AudiColumn.AudiColMainRbSpace();

            return ScrapeAudiInfo();
        }

        public List<Hi_AudiInfo> AudiColMainRbCount()
        {
            Hi_AudiColumn.AudiColMainRbCount();

            return ScrapeAudiInfo();
        }

        public List<Hi_AudiInfo> AudiColHoopDia()
        {
            Hi_AudiColumn.AudiColHoopDia();

            return ScrapeAudiInfo();
        }

        public List<Hi_AudiInfo> AudiColHoopSpace()
        {
            Hi_AudiColumn.AudiColHoopSpace();

            return ScrapeAudiInfo();
        }

        public List<Hi_AudiInfo> AudiColHoopSpaceJM()
        {
            Hi_AudiColumn.AudiColHoopSpaceJM();

            return ScrapeAudiInfo();
        }

        public List<Hi_AudiInfo> AudiColHoopZhis()
        {
            Hi_AudiColumn.AudiColHoopZhis();

            return ScrapeAudiInfo();
        }

        public List<Hi_AudiInfo> AudiColMainRbMinRatio()
        {
            Hi_AudiColumn.AudiColMainRbMinRatio();

            return ScrapeAudiInfo();
        }

        public List<Hi_AudiInfo> AudiColMainRbMaxRatio()
        {
            Hi_AudiColumn.AudiColMainRbMaxRatio();

            return ScrapeAudiInfo();
        }

        public List<Hi_AudiInfo> AudiColMainRbSideMinRatio()
        {
            Hi_AudiColumn.AudiColMainRbSideMinRatio();

            return ScrapeAudiInfo();
        }

        public List<Hi_AudiInfo> AudiColMainRbSideMaxRatio()
        {
            Hi_AudiColumn.AudiColMainRbSideMaxRatio();

            return ScrapeAudiInfo();
        }

        /// <summary>
        /// nTag is passed through unchanged, and this class puts no range on it.
        /// </summary>
        public List<Hi_AudiInfo> AudiColBaseMainRbSide(int nTag)
        {
            Hi_AudiColumn.AudiColBaseMainRbSide(nTag);

            return ScrapeAudiInfo();
        }

        /// <summary>
        /// The check run here is Hi_AudiColumn.AudiHoopMinAsvRatioJM, whose name differs from this
        /// method's, so trace it by the callee name.
        /// </summary>
        public List<Hi_AudiInfo> AudiColHoopMinVolRatio()
        {
            Hi_AudiColumn.AudiHoopMinAsvRatioJM();

            return ScrapeAudiInfo();
        }

        public List<Hi_AudiInfo> AudiColCoreHoopMinAsvRatio()
        {
            Hi_AudiColumn.AudiCoreHoopMinAsvRatio();

            return ScrapeAudiInfo();
        }

        public List<Hi_AudiInfo> AudiColCorHoopLen()
        {
            Hi_AudiColumn.AudiCorColHoopLength();

            return ScrapeAudiInfo();
        }
    }
}
