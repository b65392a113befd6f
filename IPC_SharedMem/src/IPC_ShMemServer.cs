/*
 * Server side of the exchange: it creates the named memory and stamps MEM_VERSION into it, then
 * polls IsArrivedNewReq, reads the request with GetReq and replies with SetAns. PrevReqID ties
 * these together: GetReq stores the request ID, and SetAns(string) returns it as the answer ID so
 * the client can pair them.
 */
using System;
using System.IO.MemoryMappedFiles;

namespace IPC_SharedMem
{
    public class IPC_ShMemServer : IPC_ShMem
    {
        public int PrevReqID; // 前回のリクエスト
        public IPC_ShMemServer()
        {
        }
        /// <summary>
        /// CreateNew throws if memory of that name already exists; the catch turns that into a
        /// false return, so a second server with the same name gets false.
        /// </summary>
        public bool Open(String memoryName)
        {
            this.PrepareMemoryMutex(memoryName);

            try
            {
                this.mem = MemoryMappedFile.CreateNew(memoryName, ShmemPosDefine.MemorySize);
                this.acc = this.mem.CreateViewAccessor();

                // Written once here; the client's Open compares it with its own MEM_VERSION.
                this.acc.Write(ShmemPosDefine.Pos_Version, ShmemPosDefine.MEM_VERSION);
            }
            catch (Exception)
            {
                if (this.mem != null)
                {
                    this.mem = null;
                    
                }
                if (this.acc != null)
                {
                    this.acc = null;
                }
            }
            return (null != this.mem);
        }
        public void GetReq(out int req_id, out String req_str)
        {
            try
            {
                LockMem();
                req_id = Srv_GetReqID();
                req_str = Srv_GetReqStr();
                PrevReqID = req_id;
            }
            finally
            {
                this.UnlockMem();
            }
        }
        public void SetAns(Int32 ans_id, String ans)
        {
            try
            {
                this.LockMem();
                Srv_SetAns(ans_id, ans);
            }
            finally
            {
                this.UnlockMem();
            }

        }
        public void SetAns(String ans)
        {
            SetAns(this.PrevReqID, ans);
        }

        /// <summary>
        /// Compares against the ID last read by GetReq; a new request that reuses that ID is not
        /// reported.
        /// </summary>
        public Boolean IsArrivedNewReq()
        {
            try
            {
                this.LockMem();
                return !(Srv_GetReqID() == this.PrevReqID);
            }
            finally
            {
                this.UnlockMem();
            }
        }

    }
}
