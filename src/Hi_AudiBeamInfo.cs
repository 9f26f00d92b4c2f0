/*
 * Runs named checks on one beam span and returns each check's findings as a list of Hi_AudiInfo.
 * The constructor loads the span into Hi_AudiBeam, and every check method then runs one
 * Hi_AudiBeam check and copies the results Hi_AudiBeam holds at that moment through
 * ScrapeAudiInfo. The span and the results live in Hi_AudiBeam, not in this object, which has no
 * fields. A new instance therefore replaces the span that every existing instance checks.
 */
using RevitMiddle;
using System.Collections.Generic;

namespace RevitData
{
    public class Hi_AudiBeamInfo
    {
        public Hi_AudiBeamInfo(Hi_BeamSpan beSpan)
        {
            // FlrNo is one-based but LoadBeamSpan takes a zero-based floor index, so floor 3 is
            // passed as 2; the span number and connected beam ID pass through unchanged.
            int nFlrIdx = beSpan.FlrNo() - 1;
            int nSpanNo = beSpan.SpanNo();
            int nID = beSpan.CntBeamID();
            Hi_AudiBeam.LoadBeamSpan(nFlrIdx, nSpanNo, nID);
        }

        /// <summary>
        /// Builds one record for each result index from 0 to ResultNum() - 1; zero results give an
        /// empty list, never null. IsOnGroup and ReasonBrief are not set, so they keep their
        /// defaults of 0 and null.
        /// </summary>
        private List<Hi_AudiInfo> ScrapeAudiInfo()
        {
            List<Hi_AudiInfo> res = new List<Hi_AudiInfo>();
            int num = Hi_AudiBeam.ResultNum();

            for (int i = 0; i < num; i++)
            {
                Hi_AudiInfo info = new Hi_AudiInfo();
                info.ReasonDetail = Hi_AudiBeam.ReasonDetail(i);
                info.ReasonLevel = Hi_AudiBeam.ReasonLevel(i);
                info.ReasonCode = Hi_AudiBeam.ReasonCode(i);
                // Removes only CRLF pairs from the code, so "A\r\nB" becomes "AB", while a lone
                // "\n" or "\r" stays.
                info.ReasonCode = info.ReasonCode.Replace("\r\n", "");
                res.Add(info);
            }
            return res;
        }

        public List<Hi_AudiInfo> AudiBeamHoopDia()
        {
            // The check has to run before scraping, because ScrapeAudiInfo reads whatever results
            // Hi_AudiBeam holds when it is called; every method below keeps the same
            // run-then-scrape order.
            Hi_AudiBeam.AudiBeamHoopDia();
            return ScrapeAudiInfo();
        }

        public List<Hi_AudiInfo> AudiBeamHoopSpace()
        {
            Hi_AudiBeam.AudiBeamHoopSpace();
            return ScrapeAudiInfo();
        }

        public List<Hi_AudiInfo> AudiBeamHoopZhiSpace()
        {
            Hi_AudiBeam.AudiBeamHoopZhiSpace();
            return ScrapeAudiInfo();
        }

        public List<Hi_AudiInfo> AudiBeamSupWidth()
        {
            Hi_AudiBeam.AudiBeamSupWidth();
            return ScrapeAudiInfo();
        }

        public List<Hi_AudiInfo> AudiBeamSup2()
        {
            Hi_AudiBeam.AudiBeamSup2();
            return ScrapeAudiInfo();
        }

        public List<Hi_AudiInfo> AudiBeamSup3()
        {
            Hi_AudiBeam.AudiBeamSup3();
            return ScrapeAudiInfo();
        }

        public List<Hi_AudiInfo> AudiBeamSup4()
        {
            Hi_AudiBeam.AudiBeamSup4();
            return ScrapeAudiInfo();
        }

        public List<Hi_AudiInfo> AudiBeamSup5()
        {
            Hi_AudiBeam.AudiBeamSup5();
            return ScrapeAudiInfo();
        }

        public List<Hi_AudiInfo> AudiBeamSup6()
        {
            Hi_AudiBeam.AudiBeamSup6();
            return ScrapeAudiInfo();
        }

        public List<Hi_AudiInfo> AudiBeamSup7()
        {
            Hi_AudiBeam.AudiBeamSup7();
            return ScrapeAudiInfo();
        }

        public List<Hi_AudiInfo> AudiBeamSup8()
        {
            Hi_AudiBeam.AudiBeamSup8();
            return ScrapeAudiInfo();
        }

        public List<Hi_AudiInfo> AudiBeamSupBtmDivTop()
        {
            Hi_AudiBeam.AudiBeamSupBtmDivTop();
            return ScrapeAudiInfo();
        }

        public List<Hi_AudiInfo> AudiBeamTong()
        {
            Hi_AudiBeam.AudiBeamTong();
            return ScrapeAudiInfo();
        }

        public List<Hi_AudiInfo> AudiBeamTongDivSup()
        {
            Hi_AudiBeam.AudiBeamTongDivSup();
            return ScrapeAudiInfo();
        }

        public List<Hi_AudiInfo> AudiBeamJiaLi()
        {
            Hi_AudiBeam.AudiBeamJiaLi();
            return ScrapeAudiInfo();
        }

        public List<Hi_AudiInfo> AudiBeamMB()
        {
            Hi_AudiBeam.AudiBeamMB();
            return ScrapeAudiInfo();
        }

        public List<Hi_AudiInfo> AudiBeamMB2()
        {
            Hi_AudiBeam.AudiBeamMB2();
            return ScrapeAudiInfo();
        }

        public List<Hi_AudiInfo> AudiBeamMB3()
        {
            Hi_AudiBeam.AudiBeamMB3();
            return ScrapeAudiInfo();
        }

        public List<Hi_AudiInfo> AudiBeamMB4()
        {
            Hi_AudiBeam.AudiBeamMB4();
            return ScrapeAudiInfo();
        }

        public List<Hi_AudiInfo> AudiBeamYao()
        {
            Hi_AudiBeam.AudiBeamYao();
            return ScrapeAudiInfo();
        }

        public List<Hi_AudiInfo> AudiBeamYao2()
        {
            Hi_AudiBeam.AudiBeamYao2();
            return ScrapeAudiInfo();
        }

        public List<Hi_AudiInfo> AudiBeamCrack()
        {
            Hi_AudiBeam.AudiBeamCrack();
            return ScrapeAudiInfo();
        }

        public List<Hi_AudiInfo> AudiBeamCrack2()
        {
            Hi_AudiBeam.AudiBeamCrack2();
            return ScrapeAudiInfo();
        }

        public List<Hi_AudiInfo> AudiBeamCrack3()
        {
            Hi_AudiBeam.AudiBeamCrack3();
            return ScrapeAudiInfo();
        }

        public List<Hi_AudiInfo> AudiBeamCrack4()
        {
            Hi_AudiBeam.AudiBeamCrack4();
            return ScrapeAudiInfo();
        }

        public List<Hi_AudiInfo> AudiBeamSR()
        {
            Hi_AudiBeam.AudiBeamSR();
            return ScrapeAudiInfo();
        }

        public List<Hi_AudiInfo> AudiBeamSR2()
        {
            Hi_AudiBeam.AudiBeamSR2();
            return ScrapeAudiInfo();
        }

        public List<Hi_AudiInfo> AudiBeamSR3()
        {
            Hi_AudiBeam.AudiBeamSR3();
            return ScrapeAudiInfo();
        }

        public List<Hi_AudiInfo> AudiBeamSupMaxRatio()
        {
            // The public name and the wrapped call differ here: AudiBeamSupMaxRatio runs
            // AudiSupMaxRatio, and AudiBeamSupMinRatio below runs AudiSupMinRatio.
            Hi_AudiBeam.AudiSupMaxRatio();
            return ScrapeAudiInfo();
        }

        public List<Hi_AudiInfo> AudiBeamSupMinRatio()
        {
            Hi_AudiBeam.AudiSupMinRatio();
            return ScrapeAudiInfo();
        }

        public List<Hi_AudiInfo> AudiBeamBtmMaxRatio()
        {
            Hi_AudiBeam.AudiBeamBtmMaxRatio();
            return ScrapeAudiInfo();
        }

        public List<Hi_AudiInfo> AudiBeamBtmMinRatio()
        {
            Hi_AudiBeam.AudiBeamBtmMinRatio();
            return ScrapeAudiInfo();
        }

        /// <summary>
        /// A new check is added as one more wrapper of the same form: run the Hi_AudiBeam check,
        /// then return ScrapeAudiInfo().
        /// </summary>
        public List<Hi_AudiInfo> AudiBeamMainRbSpace()
        {
            Hi_AudiBeam.AudiBeamMainRbSpace();
            return ScrapeAudiInfo();
        }
        
    }
}
