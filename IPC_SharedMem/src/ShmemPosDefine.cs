/*
 * Fixed byte layout of the shared memory: request, answer, then version.
 */
namespace IPC_SharedMem
{
    //----------------
    class ShmemPosDefine
    {
        // 共有メモリのマップ

        //---------------------------
        public const long STR_MAX_LEN = 32 * 8; // 文字列の長さ
        public const long INT_LEN = 4; // int の長さ

        public const long Pos_ReqID = 0;
        public const long Pos_ReqStrLen = Pos_ReqID + INT_LEN;
        public const long Pos_ReqStr = Pos_ReqStrLen + INT_LEN;
        /// <summary>
        /// Each text field reserves STR_MAX_LEN bytes: ReqID 0, ReqStrLen 4, ReqStr 8, AnsID 264,
        /// AnsStrLen 268, AnsStr 272, Version 528.
        /// </summary>
        public const long Pos_AnsID = Pos_ReqStr + STR_MAX_LEN;
        public const long Pos_AnsStrLen = Pos_AnsID + INT_LEN;
        public const long Pos_AnsStr = Pos_AnsStrLen + INT_LEN;
        public const long Pos_Version = Pos_AnsStr + STR_MAX_LEN;

        const long _Pos_End_ = Pos_Version + INT_LEN;
        /// <summary>
        /// Ends at 528 + 4 = 532 bytes, the size the server creates and GetSnapshot copies.
        /// </summary>
        public const long MemorySize = _Pos_End_;
        public const int MEM_VERSION = 1;

    }

}
