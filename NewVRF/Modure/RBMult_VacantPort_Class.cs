/*
 * Counts vacant ports on the multi-port branch units of heat-recovery outdoor systems and enforces
 * the outdoor type's limit on that count. Rows of an outdoor's branch-connection view are grouped:
 * a row with RBInfo 2, 3 or 4 starts a multi-branch unit, and the rows after it with RBInfo -1
 * belong to it. Each group is scanned into a per-port state array, where -1 means empty, 0 means
 * some installed indoor uses the port, and otherwise the port holds an indoor's FutureFlag. Larger
 * indoors are spread over the ports CM.Get_Occupacy_Ports reports. Check_RbMulti_VacantPort_Nos
 * walks every outdoor in Utils._dstOutdoor under the V2 series and deletes the heat-recovery
 * connection and pipe data of outdoors over the limit. Check_RbMulti_PortTreatment only reports
 * whether one outdoor passes, and it also rejects indoors that share ports taken by a multi-port
 * indoor.
 */
using System.Data;
using ClsSTC_GLB;


namespace NewVRF.Modure
{
    class RBMult_VacantPort_Class
    {
        private CommonModule        CM = new CommonModule();
        private XMLFileAccess       XML = new XMLFileAccess();
        private DataAccess_Class    DA = new DataAccess_Class();

        public RBMult_VacantPort_Class()
        {
        }

        /// <summary>
        /// Heat recovery system Indoor port Nos is 'unused port Nos' of outdoor model over.
        /// </summary>
        public void Check_RbMulti_VacantPort_Nos()
        {
            // Resets shared state: the series is forced to V2, the database connection is switched
            // for it, static XML values are reloaded and default preferences replace
            // Utils._dtStdUnit. Any settings the caller had in place are overwritten.
            Utils._Series = enm_Series.V2.ToString();
            CM.ChangeConnectMDBfromSeries(Utils._Series);
            XML.initStaticValue(true);
            Utils._dtStdUnit = STC_GLB.mgo_Dba.Get_Default_Preference();

            DataTable ldt_Outr = Utils._dstOutdoor.Tables[0];
            for (int i = 0; i < ldt_Outr.Rows.Count; i++)
            {
                string ls_OutdrType = ldt_Outr.Rows[i]["Outdr_Type"].ToString();
                string ls_OutdrIdx = ldt_Outr.Rows[i]["Outdr_Index"].ToString();

                // Only heat-recovery outdoors (flag 1) are examined.
                if (STC_GLB.mgo_Dba.get_Outdoor_HrFlag_OutdrType(ls_OutdrType) == 1)
                {
                    DataView ldtv_indoor = CM.MakeDtView_Indoor(ls_OutdrIdx);
                    DataView ldtv_Rb = CM.MakeDtView_RbConnect(ls_OutdrIdx);
                    int[] li_OverUse = new int[2];

                    for (int ii = 0; ii < ldtv_Rb.Count; ii++)
                    {
                        int li_RBMulti_Info = STC_GLB.Cnvrt_int(0, ldtv_Rb[ii]["RBInfo"].ToString());
                        // RBInfo 2, 3 or 4 marks the first row of a multi-branch unit.
                        // CM.Get_RbMulti_PortNos gives its port count, and Search_Rb_Multi gives
                        // the last row belonging to it.
                        if (li_RBMulti_Info == 2 || li_RBMulti_Info == 3 || li_RBMulti_Info == 4)
                        {
                            int li_PortNos = CM.Get_RbMulti_PortNos(li_RBMulti_Info);
                            int[] li_FromTo = new int[2] { ii, ii };
                            li_FromTo[1] = Search_Rb_Multi(ii, ldtv_Rb);
                            int[] li_VcntPort = Calc_vacantPortNos(ldtv_indoor.ToTable(), ldtv_Rb, ls_OutdrType, li_PortNos, li_FromTo);
                            // Both vacant counts are summed over all multi-branch units of the
                            // outdoor, and the larger sum is then compared with the limit; e.g.
                            // groups giving [2,1] and [1,3] sum to [3,4], so 4 is compared.
                            li_OverUse[0] += li_VcntPort[0];
                            li_OverUse[1] += li_VcntPort[1];

                            // Jumping to the group's last row lets the loop increment land on the
                            // next group's first row, so member rows are not treated as group
                            // starts.
                            ii = li_FromTo[1];
                        }
                    }

                    int li_OverPort = li_OverUse[0];
                    if (li_OverPort < li_OverUse[1])
                        li_OverPort = li_OverUse[1];

                    if (DA.get_Rb_VcntPort_Nos_MaxLimit(ls_OutdrType) < li_OverPort)
                    {
                        // Over the limit, the stored records for this outdoor index are deleted
                        // first, and then CM.Delete_HeatRecoveryInfo runs for the same index.
                        Delete_HrInfo_Database(ls_OutdrIdx);
                        CM.Delete_HeatRecoveryInfo(ls_OutdrIdx);
                    }                                        
                }
            }
        }
        
        /// <summary>
        /// Deletes the connection, branch-connection, indoor pipe and outdoor pipe records of one
        /// outdoor index in the current series.
        /// </summary>
        private void Delete_HrInfo_Database(string ps_OutdrIdx)
        {
            STC_GLB.mgo_Dba.Delete_D_ConnectInfo(Utils._Series, ps_OutdrIdx);
            STC_GLB.mgo_Dba.Delete_D_ConnectRBInfo(Utils._Series, ps_OutdrIdx);
            STC_GLB.mgo_Dba.Delete_D_IndoorPipe(Utils._Series, ps_OutdrIdx);
            STC_GLB.mgo_Dba.Delete_D_OutdoorPipe(Utils._Series, ps_OutdrIdx);
        }
        
        /// <summary>
        /// Returns the last row index of the group that starts at pi_Oder. Following rows with
        /// RBInfo -1 belong to the group, the first row with any other value ends it, and if none
        /// ends it the group runs to the last row. E.g. RBInfo 2, -1, -1, 3 from index 0 gives 2;
        /// 3, -1 gives 1.
        /// </summary>
        private int Search_Rb_Multi(int pi_Oder, DataView pdtV_RbInfo)
        {
            int li_Rtn = pi_Oder;
            bool lb_Search = false;

            for (int k = (pi_Oder + 1); k < pdtV_RbInfo.Count; k++)
            {
                if (STC_GLB.Cnvrt_int(0, pdtV_RbInfo[k]["RBInfo"].ToString()) != -1)
                {
                    li_Rtn = k - 1;
                    lb_Search = true;
                    break;
                }
            }

            if (!lb_Search)
            {
                li_Rtn = pdtV_RbInfo.Count - 1;
            }

            return li_Rtn;
        }
        
        /// <summary>
        /// Builds the per-port state for one group. Indoor rows are read at the same index as the
        /// branch rows, so both tables must be in matching order. A NozzleNo outside 1..pi_PortNos
        /// is ignored, and the result holds the two counts from HowMany_VacantPortNos.
        /// </summary>
        private int[] Calc_vacantPortNos(DataTable pdt_Indoor, DataView pdtV_RbInfo, string ps_OutDR_Type, int pi_PortNos, int[] pi_FrmTo)
        {
            int[] li_Ports   = new int[pi_PortNos];
            int[] li_OccPort = new int[pi_PortNos];
            double[] ld_PortCD = new double[pi_PortNos];

            for (int i = 0; i < pi_PortNos; i++)
            {
                li_Ports[i] = -1;
                li_OccPort[i] = 0;
            }

            for (int i = pi_FrmTo[0]; i <= pi_FrmTo[1]; i++)
            {
                int li_PortNo = STC_GLB.Cnvrt_int(0, pdtV_RbInfo[i]["NozzleNo"].ToString());
                if (li_PortNo > 0 && li_PortNo <= pi_PortNos)
                {
                    int li_Kind = STC_GLB.Cnvrt_int(0, pdt_Indoor.Rows[i]["FutureFlag"].ToString());
                    double ld_indcd = STC_GLB.mgo_Dba.Get_IndoorModelCD(pdt_Indoor.Rows[i]["INDR_Model"].ToString());

                    // Once a port is 0, later indoors on it do not change it; e.g. a future indoor
                    // followed by an installed one gives 0, and an installed one followed by a
                    // future one stays 0.
                    if (li_Ports[li_PortNo - 1] != 0)
                    {
                        li_Ports[li_PortNo - 1] = li_Kind;
                    }

                    li_OccPort[li_PortNo - 1] += 1;
                    ld_PortCD[li_PortNo - 1] += ld_indcd;
                }
            }

            // For 8- and 12-port units, a port holding exactly one indoor copies its state over
            // the range CM.Get_Occupacy_Ports returns for that port's summed capacity code, but
            // only when the range covers more than one port.
            if (pi_PortNos == 8 || pi_PortNos == 12)
            {
                for (int i = 0; i < li_OccPort.Length; i++)
                {
                    if (li_OccPort[i] == 1)
                    {
                        int li_Tnk = li_Ports[i];
                        int[] li_Occpy = CM.Get_Occupacy_Ports(pi_PortNos, i, ld_PortCD[i], ps_OutDR_Type);
                        if (li_Occpy[1] > li_Occpy[0])
                        {
                            for (int j = li_Occpy[0]; j <= li_Occpy[1]; j++)
                            {
                                li_Ports[j] = li_Tnk;
                            }
                        }
                    }
                }
            }

            int[] li_VacPort = new int[2];
            for (int i = 0; i < 2; i++)
            {
                li_VacPort[i] = HowMany_VacantPortNos(i, li_Ports);
            }

            return li_VacPort;
        }

        /// <summary>
        /// Kind 0 counts ports that are not 0 (empty or future-only), but returns 0 when no port
        /// holds an installed indoor; kind 1 counts ports still at -1. E.g. [0,1,-1,-1] gives 3 for
        /// kind 0 and 2 for kind 1, and [1,-1,-1,-1] gives 0 and 3.
        /// </summary>
        private int HowMany_VacantPortNos(int pi_Kind, int[] pi_FuturePort)
        {
            int li_Rtn = 0;

            bool lb_FutureChk = true;
            for (int i = 0; i < pi_FuturePort.Length; i++)
            {
                if (pi_FuturePort[i] == 0)
                {
                    lb_FutureChk = false;
                }

                if (pi_Kind == 0)
                {
                    if (pi_FuturePort[i] != 0)
                    {
                        li_Rtn += 1;
                    }
                }
                else if(pi_Kind == 1)
                {
                    if (pi_FuturePort[i] == -1)
                    {
                        li_Rtn += 1;
                    }
                }
            }

            if (pi_Kind == 0)
            {
                if (lb_FutureChk)
                {
                    li_Rtn = 0;
                }
            }

            return li_Rtn;
        }
        
        /// <summary>
        /// Uses the same grouping and limit as Check_RbMulti_VacantPort_Nos, but for one outdoor
        /// row and without deleting anything. Non-heat-recovery outdoors pass. It returns false
        /// when any group fails the port-sharing check, or, when every group passed, when the
        /// larger vacant sum exceeds the type's limit.
        /// </summary>
        public bool Check_RbMulti_PortTreatment(DataRow pdtRowOutr)
        {
            bool lb_rtn = true;
            string ls_OutdrType = pdtRowOutr["Outdr_Type"].ToString();
            string ls_OutdrIdx = pdtRowOutr["Outdr_Index"].ToString();

            if (STC_GLB.mgo_Dba.get_Outdoor_HrFlag_OutdrType(ls_OutdrType) == 1)
            {
                DataView ldtv_indoor = CM.MakeDtView_Indoor(ls_OutdrIdx);
                DataView ldtv_Rb = CM.MakeDtView_RbConnect(ls_OutdrIdx);
                int[] li_OverUse = new int[2];
                                
                for (int i = 0; i < ldtv_Rb.Count; i++)
                {
                    int li_RBMulti_Info = STC_GLB.Cnvrt_int( 0, ldtv_Rb[i]["RBInfo"].ToString());
                    if (li_RBMulti_Info == 2 || li_RBMulti_Info == 3 || li_RBMulti_Info == 4)
                    {
                        int li_PortNos = CM.Get_RbMulti_PortNos(li_RBMulti_Info);
                        int[] li_FromTo = new int[2] { i, i };
                        li_FromTo[1] = Search_Rb_Multi(i, ldtv_Rb);
                        int[] li_VcntPort = new int[2] { 0, 0 };
                        bool lb_VacancyChk = Check_RbMulti_VacantPort(ls_OutdrType, li_PortNos, li_FromTo,
                                                ldtv_indoor, ldtv_Rb, out li_VcntPort);
                        li_OverUse[0]   += li_VcntPort[0];
                        li_OverUse[1]   += li_VcntPort[1];
                        if (!lb_VacancyChk)
                        {                            
                            lb_rtn = false;
                        }

                        i = li_FromTo[1];
                    }
                }

                if (lb_rtn)
                {
                    int li_OverPort = li_OverUse[0];
                    if (li_OverPort < li_OverUse[1])
                        li_OverPort = li_OverUse[1];

                    if (DA.get_Rb_VcntPort_Nos_MaxLimit(ls_OutdrType) < li_OverPort)
                    {
                        lb_rtn = false;
                    }
                }
            }
            
            return lb_rtn;
        }
        
        /// <summary>
        /// Differs from Calc_vacantPortNos in three ways: indoors are matched to branch rows by
        /// CnectOrder instead of by position, every indoor spreads its FutureFlag over its
        /// occupancy range, and only ports at -1 or 1 can be overwritten. The vacant counts go out
        /// through pi_VcntPorts, and the port-sharing result is returned.
        /// </summary>
        private bool Check_RbMulti_VacantPort(string ps_OutDR_Type, int pi_PortNos, 
                                              int[] pi_FrmTo, DataView pdtV_Indoor, DataView pdtV_RbInfo,
                                              out int[] pi_VcntPorts)
        {
            double[] ld_PortCD   = new double[pi_PortNos];
            int[] li_Port        = new int[pi_PortNos];
            int[] li_Occpy       = new int[pi_PortNos];
            int[] li_Occpy2      = new int[pi_PortNos];
            string[] ls_PortType = DA.Get_RBMulti_Limit(Utils._Series, ps_OutDR_Type, pi_PortNos);
            pi_VcntPorts = new int[2];

            for (int i = 0; i < pi_PortNos; i++)
            {
                li_Occpy[i] = 0;
                li_Port[i]  = -1;
                ld_PortCD[i]= 0;
            }
            
            DataTable ldt_RbInfo = pdtV_RbInfo.ToTable();
            for (int i = pi_FrmTo[0]; i <= pi_FrmTo[1]; i++)
            {
                int li_CnectOrder   = STC_GLB.Cnvrt_int(0, pdtV_Indoor[i]["CnectOrder"].ToString());
                double ld_IndCap    = DA.Get_INDR_ModelCD(pdtV_Indoor[i]["INDR_Model"].ToString());
                DataRow[] ldr_Rb    = ldt_RbInfo.Select(string.Format("CnectOrder = {0}", li_CnectOrder));

                if (ldr_Rb.Length > 0)
                {                    
                    // NozzleNo is 1-based; converting it to an index and range-checking it skips
                    // indoors with no port or an out-of-range port.
                    int li_AtPort   = STC_GLB.Cnvrt_int(0, ldr_Rb[0]["NozzleNo"].ToString()) - 1;
                    if(li_AtPort >= 0 && li_AtPort < pi_PortNos)
                    { 
                        ld_PortCD[li_AtPort] += ld_IndCap;
                        li_Occpy[li_AtPort]++;

                        int li_Tnk   = STC_GLB.Cnvrt_int(0, pdtV_Indoor[i]["FutureFlag"].ToString());
                        int[] li_Occpy_Ports = CM.Get_Occupacy_Ports(pi_PortNos, li_AtPort, ld_IndCap, ps_OutDR_Type);

                        if (li_Occpy_Ports[1] > li_Occpy_Ports[0])
                        {
                            li_Occpy2[li_AtPort] = 1;
                        }

                        for (int j = li_Occpy_Ports[0]; j <= li_Occpy_Ports[1]; j++)
                        {
                            // Ports at -1 or 1 take the indoor's FutureFlag, so a 0 set by an
                            // installed indoor is never replaced by a later future one.
                            if (li_Port[j] == -1 || li_Port[j] == 1)
                            {
                                li_Port[j] = li_Tnk;
                            }
                        }
                    }                    
                }                              
            }

            for (int i = 0; i < 2; i++)
            {
                pi_VcntPorts[i] = HowMany_VacantPortNos(i, li_Port);
            }

            return Check_MultiPortIndoor_RbMulti(ps_OutDR_Type, pi_PortNos, pi_FrmTo, li_Occpy, pdtV_Indoor, ldt_RbInfo);
        }

        /// <summary>
        /// For 8- and 12-port units, an indoor whose occupancy range spans several ports must be
        /// alone there: its own port may hold one indoor and every other port in the range none.
        /// E.g. an indoor at index 2 spanning 2..3 fails if index 3 also holds an indoor. Other
        /// port counts pass.
        /// </summary>
        private bool Check_MultiPortIndoor_RbMulti(string ps_OutDR_Type, int pi_PortNos, int[] pi_FrmTo, int[] pi_OccupNos, DataView pdtV_Indoor, DataTable pdt_RbInfo)
        {
            bool lb_Rtn = true;
            if (pi_PortNos == 8 || pi_PortNos == 12)
            {
                for (int i = pi_FrmTo[0]; i <= pi_FrmTo[1]; i++)
                {
                    int li_CnectOrder   = STC_GLB.Cnvrt_int(0, pdtV_Indoor[i]["CnectOrder"].ToString());
                    DataRow[] ldr_Rb    = pdt_RbInfo.Select(string.Format("CnectOrder = {0}", li_CnectOrder));

                    if (ldr_Rb.Length > 0)
                    {
                        int li_AtPort = STC_GLB.Cnvrt_int(0, ldr_Rb[0]["NozzleNo"].ToString()) - 1;
                        double ld_IndCap = DA.Get_INDR_ModelCD(pdtV_Indoor[i]["INDR_Model"].ToString());
                        int[] li_Occpy_Ports = CM.Get_Occupacy_Ports(pi_PortNos, li_AtPort, ld_IndCap, ps_OutDR_Type);
                        if (li_Occpy_Ports[1] > li_Occpy_Ports[0])
                        {
                            for (int j = li_Occpy_Ports[0]; j <= li_Occpy_Ports[1]; j++)
                            {
                                int li_Chk = 0;
                                if (j == li_AtPort)
                                {
                                    li_Chk = 1;
                                }
                                if (pi_OccupNos[j] > li_Chk)
                                {
                                    lb_Rtn = false;
                                    // The break leaves only the inner port loop; the remaining
                                    // indoors are still scanned, but the result stays false.
                                    break;
                                }                                
                            }
                        }
                    }
                }
            }

            return lb_Rtn;
        }
    }
}
