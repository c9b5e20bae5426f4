using Microsoft.Office.Interop.Word;

namespace ThesisComposer
{
    /// <summary>
    /// 组合器接口。
    /// </summary>
    interface IComposable
    {
        /// <summary>
        /// 插入 Microsoft.Office.Interop.Word.Selection 选区中，在特定格式下生成的内容。
        /// </summary>
        /// <param name="sel">Word.Selection对象</param>
        void Compose(ref Selection sel);
    }
}
