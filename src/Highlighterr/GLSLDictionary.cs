using System;
using Microsoft.VisualStudio.Text.Classification;

namespace Highlighterr
{
    /// <summary>
    /// Word table for GLSL. It uses no SpecialKeyword entries, so every word is a Keyword, Type,
    /// Enum or Function.
    /// </summary>
    class GLSLDictionary : SLDictionary
    {
        /// <summary>
        /// Entries are added in the constructor, so the table is complete once construction
        /// returns. "main" is entered first as a function, so the shader entry point is coloured
        /// like a built-in.
        /// </summary>
        public GLSLDictionary()
            : base()
        {
            // === Intellisenser Types ===
            SLIntellisenserType iskw = SLIntellisenserType.Keyword;
            // The short locals keep the long list readable. Changing one re-classifies every entry
            // that uses it.
            SLIntellisenserType istype = SLIntellisenserType.Type;
            SLIntellisenserType tesenum = SLIntellisenserType.Enum;
            SLIntellisenserType isfunc = SLIntellisenserType.Function;
            // ===========================
            this.Add("main", isfunc);
            // Built-in functions. Names shared with the HLSL table, such as "dot", are repeated
            // here because the two tables are built independently.
            this.Add("abs", isfunc);
            this.Add("acos", isfunc);
            this.Add("all", isfunc);
            this.Add("any", isfunc);
            this.Add("asin", isfunc);
            this.Add("atan", isfunc);
            this.Add("ceil", isfunc);
            this.Add("clamp", isfunc);
            this.Add("cos", isfunc);
            this.Add("cross", isfunc);
            this.Add("dFdx", isfunc);
            this.Add("dFdy", isfunc);
            this.Add("degrees", isfunc);
            this.Add("distance", isfunc);
            this.Add("dot", isfunc);
            this.Add("equal", isfunc);
            this.Add("exp", isfunc);
            this.Add("exp2", isfunc);
            this.Add("faceforward", isfunc);
            this.Add("floor", isfunc);
            this.Add("fract", isfunc);
            this.Add("ftransform", isfunc);
            this.Add("fwidth", isfunc);
            this.Add("greaterThan", isfunc);
            this.Add("greaterThanEqual", isfunc);
            this.Add("inversesqrt", isfunc);
            this.Add("length", isfunc);
            this.Add("lessThan", isfunc);
            this.Add("lessThanEqual", isfunc);
            this.Add("log", isfunc);
            this.Add("log2", isfunc);
            this.Add("matrixCompMult", isfunc);
            this.Add("max", isfunc);
            this.Add("min", isfunc);
            this.Add("mix", isfunc);
            this.Add("mod", isfunc);
            // The noise functions are listed separately for each component count, 1 through 4.
            this.Add("noise1", isfunc);
            this.Add("noise2", isfunc);
            this.Add("noise3", isfunc);
            this.Add("noise4", isfunc);
            this.Add("normalize", isfunc);
            this.Add("not", isfunc);
            this.Add("notEqual", isfunc);
            this.Add("pow", isfunc);
            this.Add("radians", isfunc);
            this.Add("reflect", isfunc);
            this.Add("refract", isfunc);
            this.Add("shadow1D", isfunc);
            this.Add("shadow1DLod", isfunc);
            this.Add("shadow1DProj", isfunc);
            this.Add("shadow1DProjLod", isfunc);
            this.Add("shadow2D", isfunc);
            this.Add("shadow2DLod", isfunc);
            this.Add("shadow2DProj", isfunc);
            this.Add("shadow2DProjLod", isfunc);
            this.Add("sign", isfunc);
            this.Add("sin", isfunc);
            this.Add("smoothstep", isfunc);
            this.Add("sqrt", isfunc);
            this.Add("step", isfunc);
            this.Add("tan", isfunc);
            // Texture lookup functions with Lod and Proj forms. The cube variants include only
            // Lod, and there are no shadow cube entries.
            this.Add("texture1D", isfunc);
            this.Add("texture1DLod", isfunc);
            this.Add("texture1DProj", isfunc);
            this.Add("texture1DProjLod", isfunc);
            this.Add("texture2D", isfunc);
            this.Add("texture2DLod", isfunc);
            this.Add("texture2DProj", isfunc);
            this.Add("texture2DProjLod", isfunc);
            this.Add("texture3D", isfunc);
            this.Add("texture3DLod", isfunc);
            this.Add("texture3DProj", isfunc);
            this.Add("texture3DProjLod", isfunc);
            this.Add("textureCube", isfunc);
            this.Add("textureCubeLod", isfunc);
            // Language keywords. Vector and matrix type names (bvec, ivec, vec, mat) are classed
            // as Keyword, not Type.
            this.Add("attribute", iskw);
            this.Add("bool", iskw);
            this.Add("break", iskw);
            this.Add("bvec2", iskw);
            this.Add("bvec3", iskw);
            this.Add("bvec4", iskw);
            this.Add("const", iskw);
            this.Add("continue", iskw);
            this.Add("discard", iskw);
            this.Add("do", iskw);
            this.Add("else", iskw);
            this.Add("false", iskw);
            this.Add("float", iskw);
            this.Add("for", iskw);
            this.Add("if", iskw);
            this.Add("in", iskw);
            this.Add("inout", iskw);
            this.Add("int", iskw);
            this.Add("ivec2", iskw);
            this.Add("ivec3", iskw);
            this.Add("ivec4", iskw);
            this.Add("mat2", iskw);
            this.Add("mat3", iskw);
            this.Add("mat4", iskw);
            this.Add("out", iskw);
            this.Add("return", iskw);
            this.Add("true", iskw);
            this.Add("uniform", iskw);
            this.Add("varying", iskw);
            this.Add("vec2", iskw);
            this.Add("vec3", iskw);
            this.Add("vec4", iskw);
            this.Add("void", iskw);
            this.Add("while", iskw);
            this.Add("struct", iskw);
            // Reserved words are listed as Keyword so they are still coloured even though shaders
            // cannot use them.
            this.Add("asm", iskw);
            this.Add("cast", iskw);
            this.Add("class", iskw);
            this.Add("default", iskw);
            this.Add("double", iskw);
            this.Add("dvec2", iskw);
            this.Add("dvec3", iskw);
            this.Add("dvec4", iskw);
            this.Add("enum", iskw);
            this.Add("extern", iskw);
            this.Add("external", iskw);
            this.Add("fixed", iskw);
            this.Add("fvec2", iskw);
            this.Add("fvec3", iskw);
            this.Add("fvec4", iskw);
            this.Add("goto", iskw);
            this.Add("half", iskw);
            this.Add("hvec2", iskw);
            this.Add("hvec3", iskw);
            this.Add("hvec4", iskw);
            this.Add("inline", iskw);
            this.Add("input", iskw);
            this.Add("interface", iskw);
            this.Add("long", iskw);
            this.Add("namespace", iskw);
            this.Add("noinline", iskw);
            this.Add("output", iskw);
            this.Add("packed", iskw);
            this.Add("public", iskw);
            // These rectangle sampler names are Keyword, while the sampler types further below are
            // Type.
            this.Add("sampler2DRect", iskw);
            this.Add("sampler3DRect", iskw);
            this.Add("sampler2DRectShadow", iskw);
            this.Add("short", iskw);
            this.Add("sizeof", iskw);
            this.Add("static", iskw);
            this.Add("switch", iskw);
            this.Add("template", iskw);
            this.Add("this", iskw);
            this.Add("typedef", iskw);
            this.Add("union", iskw);
            this.Add("unsigned", iskw);
            this.Add("using", iskw);
            this.Add("volatile", iskw);
            // Precision qualifiers are treated as ordinary keywords.
            this.Add("highp", iskw);
            this.Add("lowp", iskw);
            this.Add("mediump", iskw);
            // Sampler types are the only Type entries in this table.
            this.Add("sampler1D", istype);
            this.Add("sampler2D", istype);
            this.Add("sampler3D", istype);
            this.Add("samplerCube", istype);
            this.Add("sampler1DShadow", istype);
            this.Add("sampler2DShadow", istype);
            // Built-in uniforms, structs and implementation constants are all classed as Enum, so
            // they share one colour.
            this.Add("gl_BackLightModelProduct", tesenum);
            this.Add("gl_BackLightProduct", tesenum);
            this.Add("gl_BackMaterial", tesenum);
            this.Add("gl_ClipPlane", tesenum);
            this.Add("gl_DepthRange", tesenum);
            this.Add("gl_DepthRangeParameters", tesenum);
            this.Add("gl_EyePlaneQ", tesenum);
            this.Add("gl_EyePlaneR", tesenum);
            this.Add("gl_EyePlaneS", tesenum);
            this.Add("gl_EyePlaneT", tesenum);
            this.Add("gl_Fog", tesenum);
            this.Add("gl_FogParameters", tesenum);
            this.Add("gl_FrontLightModelProduct", tesenum);
            this.Add("gl_FrontLightProduct", tesenum);
            this.Add("gl_FrontMaterial", tesenum);
            this.Add("gl_LightModel", tesenum);
            this.Add("gl_LightModelParameters", tesenum);
            this.Add("gl_LightModelProducts", tesenum);
            this.Add("gl_LightProducts", tesenum);
            this.Add("gl_LightSource", tesenum);
            this.Add("gl_LightSourceParameters", tesenum);
            this.Add("gl_MaterialParameters", tesenum);
            this.Add("gl_MaxClipPlanes", tesenum);
            this.Add("gl_MaxCombinedTextureImageUnits", tesenum);
            this.Add("gl_MaxDrawBuffers", tesenum);
            this.Add("gl_MaxFragmentUniformComponents", tesenum);
            this.Add("gl_MaxLights", tesenum);
            this.Add("gl_MaxTextureCoords", tesenum);
            this.Add("gl_MaxTextureImageUnits", tesenum);
            this.Add("gl_MaxTextureUnits", tesenum);
            this.Add("gl_MaxVaryingFloats", tesenum);
            this.Add("gl_MaxVertexAttribs", tesenum);
            this.Add("gl_MaxVertexTextureImageUnits", tesenum);
            this.Add("gl_MaxVertexUniformComponents", tesenum);
            this.Add("gl_ModelViewMatrix", tesenum);
            this.Add("gl_ModelViewMatrixInverse", tesenum);
            this.Add("gl_ModelViewMatrixInverseTranspose", tesenum);
            this.Add("gl_ModelViewMatrixTranspose", tesenum);
            this.Add("gl_ModelViewProjectionMatrix", tesenum);
            this.Add("gl_ModelViewProjectionMatrixInverse", tesenum);
            this.Add("gl_ModelViewProjectionMatrixInverseTranspose", tesenum);
            this.Add("gl_ModelViewProjectionMatrixTranspose", tesenum);
            this.Add("gl_NormalMatrix", tesenum);
            this.Add("gl_NormalScale", tesenum);
            this.Add("gl_ObjectPlaneQ", tesenum);
            this.Add("gl_ObjectPlaneR", tesenum);
            this.Add("gl_ObjectPlaneS", tesenum);
            this.Add("gl_ObjectPlaneT", tesenum);
            this.Add("gl_Point", tesenum);
            this.Add("gl_PointParameters", tesenum);
            this.Add("gl_ProjectionMatrix", tesenum);
            this.Add("gl_ProjectionMatrixInverse", tesenum);
            this.Add("gl_ProjectionMatrixInverseTranspose", tesenum);
            this.Add("gl_ProjectionMatrixTranspose", tesenum);
            this.Add("gl_TextureEnvColor", tesenum);
            this.Add("gl_TextureMatrix", tesenum);
            this.Add("gl_TextureMatrixInverse", tesenum);
            this.Add("gl_TextureMatrixInverseTranspose", tesenum);
            this.Add("gl_TextureMatrixTranspose", tesenum);
            // Built-in varyings, attributes and fragment outputs are also Enum. gl_MultiTexCoord
            // is listed individually for 0 through 7.
            this.Add("gl_BackColor", tesenum);
            this.Add("gl_BackSecondaryColor", tesenum);
            this.Add("gl_ClipVertex", tesenum);
            this.Add("gl_Color", tesenum);
            this.Add("gl_FogCoord", tesenum);
            this.Add("gl_FogFragCoord", tesenum);
            this.Add("gl_FragColor", tesenum);
            this.Add("gl_FragCoord", tesenum);
            this.Add("gl_FragData", tesenum);
            this.Add("gl_FragDepth", tesenum);
            this.Add("gl_FrontColor", tesenum);
            this.Add("gl_FrontFacing", tesenum);
            this.Add("gl_FrontSecondaryColor", tesenum);
            this.Add("gl_MultiTexCoord0", tesenum);
            this.Add("gl_MultiTexCoord1", tesenum);
            this.Add("gl_MultiTexCoord2", tesenum);
            this.Add("gl_MultiTexCoord3", tesenum);
            this.Add("gl_MultiTexCoord4", tesenum);
            this.Add("gl_MultiTexCoord5", tesenum);
            this.Add("gl_MultiTexCoord6", tesenum);
            this.Add("gl_MultiTexCoord7", tesenum);
            this.Add("gl_Normal", tesenum);
            this.Add("gl_PointSize", tesenum);
            this.Add("gl_Position", tesenum);
            this.Add("gl_SecondaryColor", tesenum);
            this.Add("gl_TexCoord", tesenum);
            this.Add("gl_Vertex", tesenum);
        }
    }
}
