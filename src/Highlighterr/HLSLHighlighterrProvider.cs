/*
 * Supplies syntax classifiers for shader source buffers, choosing the word dictionary from the
 * buffer's file extension. A .hlsl file gets the HLSL dictionary, and .glsl, .vsh, .fsh or .gsh
 * gets the GLSL one. Each dictionary is built on first need and then shared by every buffer of
 * that language. Each buffer keeps a single SLHighlighterr in its property bag.
 */
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Classification;
using Microsoft.VisualStudio.Utilities;
using System.ComponentModel.Composition;
using System.IO;

namespace Highlighterr
{
    #region Provider definition

    /// <summary>
    /// Exported through MEF for the Text content type, so it is offered buffers of Text and its
    /// derived types and filters by extension itself.
    /// </summary>
    [Export(typeof(IClassifierProvider))]
    [ContentType("Text")]
    internal class HLSLHighlighterrProvider : IClassifierProvider
    {
        // Disable "Field is never assigned to..." and "...: Field is never used"
        #pragma warning disable 649, 169

        [Import]
        internal IClassificationTypeRegistryService ClassificationRegistry;

        #pragma warning restore 649, 169
        
        /// <summary>
        /// Created by EnsureHLSLDictionary on first use and then reused, so all HLSL buffers share
        /// its word table and per-file data.
        /// </summary>
        HLSLDictionary _HLSLDictionary;
        GLSLDictionary _GLSLDictionary;

        public IClassifier GetClassifier(ITextBuffer textBuffer)
        {
            string fp = textBuffer.GetBufferFileName();
            // Lower-casing makes the extension test case-insensitive, so FOO.HLSL and foo.hlsl
            // match alike.
            string ext = Path.GetExtension(fp).ToLower();

            // HLSL
            if (ext == ".hlsl")
            {
                EnsureHLSLDictionary();
                // The singleton property is keyed on the SLHighlighterr type, so asking twice for
                // one buffer returns the same classifier and its single Changed subscription.
                return textBuffer.Properties.GetOrCreateSingletonProperty<SLHighlighterr>(
                    () => new SLHighlighterr(ClassificationRegistry, _HLSLDictionary, textBuffer));
            }

            // GLSL
            if (ext == ".glsl" || ext == ".vsh" || ext == ".fsh" || ext == ".gsh")
            {
                EnsureGLSLDictionary();
                return textBuffer.Properties.GetOrCreateSingletonProperty<SLHighlighterr>(
                    () => new SLHighlighterr(ClassificationRegistry, _GLSLDictionary, textBuffer));
            }

            // Any other extension gets no classifier from this provider.
            return null;
        }

        void EnsureHLSLDictionary()
        {
            if (null == _HLSLDictionary)
            {
                _HLSLDictionary = new HLSLDictionary();
            }
        }

        void EnsureGLSLDictionary()
        {
            if (null == _GLSLDictionary)
            {
                _GLSLDictionary = new GLSLDictionary();
            }
        }
    }

    #endregion //Provider definition
}
