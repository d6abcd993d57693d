#!/usr/bin/python3
# Asks the X window whose id is given to close, as a window manager does when its X is clicked: WM_DELETE_WINDOW.
import sys
from Xlib import X, display
from Xlib.protocol import event

d = display.Display()
window = d.create_resource_object('window', int(sys.argv[1]))
delete = d.intern_atom('WM_DELETE_WINDOW')
window.send_event(event.ClientMessage(window=window, client_type=d.intern_atom('WM_PROTOCOLS'), data=(32, [delete, X.CurrentTime, 0, 0, 0])))
d.flush()
