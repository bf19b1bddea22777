#include "Demo.h"

namespace demo
{
    Widget::Widget()
    {
        // a Widget starts with MAX_POINTS points at the origin
        for (int i = 0; i < MAX_POINTS; i++)
            points[i] = Point();
    }

    /* Draw colours the Widget
       Red or Green. */
    void Widget::Draw(Color color)
    {
        const char* name = color == Red ? "Red Widget" : "Green Widget";
    }
}
