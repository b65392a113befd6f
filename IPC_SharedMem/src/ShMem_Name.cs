/*
 * Names the two shared memories, one used by each side.
 */
namespace IPC_SharedMem
{
    public class ShMem_Name
    {
        public const string UNITY_MEM = "BEND_UNITY"; // Unity側が使う（鏡のごとく書いて）
        public const string DOTNET_MEM = "BEND_DOTNET"; // .Net側が使う（鏡のごとく書いて）
    }
}
