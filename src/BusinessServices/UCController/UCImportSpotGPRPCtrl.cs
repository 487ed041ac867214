/*
 * Imports per-spot GRP figures from an Excel file into booked spots and writes a log into msg. The
 * rows are sorted, and neighbouring rows with the same date, ad code and tape code are grouped.
 * Each group is matched in order against the bookings Spot.FindSpotBookGRPInCUT returns for that
 * key, and every match gets its GRP and GRP × CPP written. The spots Spot.GetGRPSpotsOfMonth
 * returns for the first row's date are loaded, each updated booking is removed from that list, and
 * whatever is left is reported as booked but absent from the file. Import returns true only when
 * every row was updated.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TVAMS.BusinessServices.BusinessObjects;
using TVAMS.BusinessServices.BusinessRuleServices;
using TVAMS.DataTranslationServices.DataTranslationObjects;

namespace TVAMS.BusinessServices.UCController
{
    internal class UCImportSpotGPRPCtrl
    {
        /// <summary>
        /// msg is both input and output. It arrives carrying whatever ReadFromExcel wrote, and it
        /// leaves holding the full log plus a summary.
        /// </summary>
        public bool Import(string filePath, ref string msg)
        {
            IList<DataInfosysDTO> Records = DataInfosys.ReadFromExcel(filePath, ref msg);

            // Seeding the buffer with msg keeps the file-reading messages at the top of the log.
            StringBuilder bufferMsg = new StringBuilder(msg);
            int numErrorSpot = 0;
            int numErrUpdateSpot = 0;
            int numUpdateSpot = 0;

            // ArrayList.Adapter wraps Records without copying, so the sort reorders Records
            // itself. The grouping loop only merges neighbouring rows, so rows with the same key
            // that this comparer does not place together become separate groups.
            ArrayList.Adapter((IList)Records).Sort(new DataInfosysDTO.DataInfosysDTOCompDate());
            IList<IList<DataInfosysDTO>> spotGRPs = new List<IList<DataInfosysDTO>>();

            DateTime curDate = DateTime.MinValue;
            string curAdCode = "";
            string curTapeCode = "";
            IList<DataInfosysDTO> curSpots = new List<DataInfosysDTO>();
            // For an empty file the key stays at its defaults, the loop does nothing, and a single
            // empty group is added afterwards. The group loop skips that group through its Count
            // check.
            if (Records.Count > 0)
            {
                curDate = Records[0].Date;
                curAdCode = Records[0].AdCode;
                curTapeCode = Records[0].TapeCode;
            }
            for (int i = 0; i < Records.Count; i++)
            {
                // A change in any of the three fields closes the current group. For example, rows
                // (day 1, A, T1), (day 1, A, T1), (day 1, B, T1) give a group of 2 and a group of
                // 1.
                if (Records[i].Date != curDate || Records[i].AdCode != curAdCode || Records[i].TapeCode != curTapeCode)
                {
                    spotGRPs.Add(curSpots);
                    curSpots = new List<DataInfosysDTO>();
                    curDate = Records[i].Date;
                    curAdCode = Records[i].AdCode;
                    curTapeCode = Records[i].TapeCode;
                }
                curSpots.Add(Records[i]);
            }
            // Flushes the last group, which the loop never closes.
            spotGRPs.Add(curSpots);

            IList<SpotDTO> spots = new List<SpotDTO>();
            if (Records.Count > 0)
            {
                // Only the first row's date is passed, so the leftover report covers the spots
                // returned for that date alone.
                spots = TVAMS.BusinessServices.BusinessRuleServices.Spot.GetGRPSpotsOfMonth(Records[0].Date);
            }

            int cpos = 0;
            foreach (List<DataInfosysDTO> spotGRP in spotGRPs)
            {
                // More than one row for the same date, ad code and tape code is logged as a
                // warning but still processed.
                if (spotGRP.Count > 1)
                {
                    bufferMsg.AppendLine(string.Format("Cảnh báo: Ngày {0:dd/MM/yyyy}, cut {1}, tape {2} book {3} spots", spotGRP[0].Date, spotGRP[0].AdCode, spotGRP[0].TapeCode, spotGRP.Count));
                }
                if (spotGRP.Count >= 1)
                {
                    IList<SpotBookGRPDTO> spotBooksGRP = Spot.FindSpotBookGRPInCUT(spotGRP[0].Date, spotGRP[0].AdCode, spotGRP[0].TapeCode);
                    decimal cpp = GRP.CalculateActualCPP(spotGRP[0].TapeCode, spotGRP[0].Date);
                    // k points at the next booking to fill and only advances on a successful
                    // update. For example, with bookings [b0, b1] and three rows: row 1 updates b0
                    // and k becomes 1, row 2 fails on b1 and k stays 1, and row 3 tries b1 again.
                    int k = 0;
                    foreach (DataInfosysDTO spot in spotGRP)
                    {
                        // Rows beyond the number of bookings for this key, or all rows when no
                        // bookings come back, are counted as not found.
                        if (spotBooksGRP == null || spotBooksGRP.Count <= k)
                        {
                            bufferMsg.AppendLine(string.Format("Ngày {0:dd/MM/yyyy}, cut {1}, tape {2}: Không tìm thấy spot trong lịch book: Error", spot.Date, spot.AdCode, spot.TapeCode));
                            numErrorSpot++;
                            continue;
                        }
                        // Rows with a negative GRP or Gross are logged and skipped without
                        // changing k or any counter.
                        if (spot.GRP < 0)
                        {
                            bufferMsg.AppendLine(string.Format("Ngày {0:dd/MM/yyyy}, cut {1}, tape {2}: Lỗi do GRP = {3} < 0: Error", spot.Date, spot.AdCode, spot.TapeCode, spot.GRP));
                            continue;
                        }
                        if (spot.Gross < 0)
                        {
                            bufferMsg.AppendLine(string.Format("Ngày {0:dd/MM/yyyy}, cut {1}, tape {2}: Lỗi do Gross = {3} < 0: Error", spot.Date, spot.AdCode, spot.TapeCode, spot.Gross));
                            continue;
                        }
                        // The amount written is GRP × CPP, not the row's Gross. For example, a GRP
                        // of 2.5 with a CPP of 1,000,000 stores 2,500,000.
                        bool success = Spot.UpdateGPRP(spotBooksGRP[k].ID, spot.GRP, spot.GRP * cpp);
                        if (!success)
                        {
                            bufferMsg.AppendLine(string.Format("Ngày {0:dd/MM/yyyy}, cut {1}, tape {2}: Không thể cập nhật GPRP spot trong lịch book: Error", spot.Date, spot.AdCode, spot.TapeCode));
                            numErrUpdateSpot++;
                        }
                        else
                        {
                            bufferMsg.AppendLine(string.Format("Ngày {0:dd/MM/yyyy}, cut {1}, tape {2}: Cập nhật thành công GPRP spot trong lịch book: GPRP {3} -> {4}, Gross {5} -> {6}: Okie", spot.Date, spot.AdCode, spot.TapeCode, spotBooksGRP[k].GPRP, spot.GRP, spotBooksGRP[k].Amount, spot.GRP * cpp));
                            //xoa spot da cap nhat de kiem tra nhung spot chua duoc cap nhat
                            for (int kk = 0; kk < spots.Count; kk++)
                            {
                                // Removes the first month spot with this booking ID, so whatever
                                // is still in spots after all groups is reported below as missing
                                // from the file.
                                if (spots[kk].ID == spotBooksGRP[k].ID)
                                {
                                    spots.RemoveAt(kk);
                                    kk--;
                                    break;
                                }
                            }
                            numUpdateSpot++;
                            k++;
                        }
                    }
                    // Bookings past k got no row from the file and are counted in a warning.
                    if (spotBooksGRP != null && spotBooksGRP.Count > k)
                    {
                        bufferMsg.AppendLine(string.Format("Cảnh báo: có {0} spot, ngày {1}, cut {2}, tape {3} từ lịch book của hệ thống không có dữ liệu trong infosys", spotBooksGRP.Count - k, spotGRP[0].Date, spotGRP[0].AdCode, spotGRP[0].TapeCode));
                    }
                }
                cpos += spotGRP.Count;
            }
            // For each month spot never updated, the slot is resolved to its sub-block name and
            // the book scheduler to its tape code, so the warning shows readable names.
            for (int i = 0; i < spots.Count; i++)
            {
                SlotDTO slot = Slot.GetSlotByID(spots[i].SlotID);
                SubBlockDTO subBlock = SubBlock.GetSubBlockByID(slot.SubBlockID);
                BookSchedulerDTO bookScheduler = BookScheduler.GetBookSchByID(spots[i].BookScheudlerID);
                TapeDTO tape = Tape.GetTapeByID(bookScheduler.TapeID);
                bufferMsg.AppendLine(string.Format("Cảnh báo: có {0} spot, ngày {1}, cut {2}, tape {3}, book {4} từ lịch book của hệ thống không có dữ liệu trong infosys", 1, spots[i].BookDate, subBlock.Name, tape.Code, bookScheduler.Code));
            }

            bufferMsg.AppendLine("-----------------------------------------------------");
            // Rows skipped for a negative GRP or Gross appear in none of the three counts.
            bufferMsg.AppendLine(string.Format("Tổng kết: nhập được {0} spot, không tìm thấy {1} spot, không thể cập nhật {2} spot", numUpdateSpot, numErrorSpot, numErrUpdateSpot));
            msg = bufferMsg.ToString();
            // Success only when the file gave rows and every one of them updated its spot.
            return Records.Count > 0 && numUpdateSpot == Records.Count;
        }

        public bool UpdateSpotGRP(DataInfosysDTO row, ref string msg)
        {
            return false;
        }
    }
}
