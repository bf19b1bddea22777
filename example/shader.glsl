// Vertex shader with one directional light
#ifdef GL_ARB_shading_language_include
#include "lights.glsl"
#endif
uniform mat4 modelViewProjection;
attribute vec3 position;

struct Light
{
    vec3 direction;
};

/* Transforms the vertex
   into clip space. */
void main()
{
    Light light;
    float d = max(dot(normalize(position), light.direction), 0.0);
    gl_Position = modelViewProjection * vec4(position * d, 1.0);
}
