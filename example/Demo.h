#pragma once
#define MAX_POINTS 16

namespace demo
{
    enum Color { Red, Green };

    struct Point
    {
        float x, y;
    };

    typedef Point PointList[MAX_POINTS];

    class Widget
    {
    public:
        Widget();
        float Area() const;
        void Draw(Color color);
    private:
        PointList points;
    };
}
