/*
 * Client side of the exchange: it opens memory the server already created, checks its layout
 * version, writes requests and polls for answers. SetReq records the ID it sent and GetAns the ID
 * it read. IsArrivedNewAns compares the stored answer ID with PrevAnsID, so a caller loops on it
 * and then calls GetAns. Each public call takes and releases the shared mutex.
 */
using System;
using System.IO.MemoryMappedFiles;
namespace IPC_SharedMem
{
    public class IPC_ShMemClient : IPC_ShMem
    {
        public int PrevAnsID; // 前回のAns
        public int LastReqID; // 最後に発行したリクエスト

        public IPC_ShMemClient()
        {
        }
        /// <summary>
        /// Returns false if no memory of that name exists yet, so the server must open first; a
        /// stored version other than MEM_VERSION throws instead.
        /// </summary>
        public bool Open(String memoryName)
        {
            this.PrepareMemoryMutex(memoryName);

            try
            {
                this.mem = MemoryMappedFile.OpenExisting(memoryName);
                this.acc = this.mem.CreateViewAccessor();
            }
            catch
            {
                if (this.mem != null)
                {
                    this.mem = null;
                }
                if (this.acc != null)
                {
                    this.acc = null;
                }
                return false;
            }
            int ver = this.acc.ReadInt32(ShmemPosDefine.Pos_Version);
            if (ver != ShmemPosDefine.MEM_VERSION)
            {
                string myver = ShmemPosDefine.MEM_VERSION.ToString();
                string hisver = ver.ToString();
                throw new Exception("共有メモリ["+memoryName+"] バージョンが異なります。/Srv=" + hisver + "/Cli= " + myver);
            }

            return true;
        }

        public void GetAns(out int ans_id, out String ans_str)
        {
            try
            {
                this.LockMem();
                ans_id = Cli_GetAnsID();
                ans_str = Cli_GetAnsStr();
                this.PrevAnsID = ans_id;
            }
            finally {
                this.UnlockMem();
            }
        }
        public void SetReq(Int32 req_id, String req)
        {
            try
            {
                this.LockMem();
                Cli_SetReq(req_id, req);
                this.LastReqID = req_id;
            }
            finally
            {
                this.UnlockMem();
            }
        }
        /// <summary>
        /// Numbers requests itself: with LastReqID 4, the next request gets ID 5.
        /// </summary>
        public void SetReq(String req)
        {
            SetReq(this.LastReqID + 1, req);
        }

        /// <summary>
        /// True on any difference from PrevAnsID, not only on a larger ID.
        /// </summary>
        public Boolean IsArrivedNewAns()
        {
            try
            {
                this.LockMem();
                return !(Cli_GetAnsID() == this.PrevAnsID);
            }
            finally
            {
                this.UnlockMem();
            }
        }
    }
}
