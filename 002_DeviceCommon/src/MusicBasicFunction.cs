/*
 * A music function base type adding nothing to FunctionBasic; its constructors only pick the
 * parameterless or the Guid base constructor.
 */
using System;
namespace DeviceCommon
{
    /// <summary>
    /// 音乐功能-基类
    /// </summary>
    [Serializable]
    public class MusicBasicFunction : FunctionBasic
    {
        public MusicBasicFunction()
        {

        }

        public MusicBasicFunction(Guid guid)
            : base(guid)
        {

        }
    }
}
