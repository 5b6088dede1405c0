#!/usr/bin/env python3
"""Stand-in for the map server's reverse geocoder (maps.example) and the FME data-streaming
server (fme.roads.example), over HTTPS on 127.0.0.1:443 with the certificate and key given.

reverseGeocode answers the nearest address of addresses.csv (UTM zone 17 metres) within 250 m
of location=x,y, or an error object. The FME workspace asks for Basic credentials and answers
the work orders of fme_workorders.csv as XML; an empty cell leaves its element out.
"""
import csv
import json
import math
import ssl
import sys
import xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from pathlib import Path
from urllib.parse import parse_qs, urlsplit

HERE = Path(__file__).parent
GEOCODE_PATH = "/arcgis/rest/services/RegionLocators/RegionCombined/GeocodeServer/reverseGeocode"
FME_PATH = "/fmedatastreaming/ROADAINT/QueryDeficiencyWOs_V20_TEST.fmw"
MAX_DISTANCE = 250


def read_csv(name):
    with open(HERE / name, newline="") as f:
        return list(csv.DictReader(f))


def reverse_geocode(query):
    try:
        x, y = (float(v) for v in query.get("location", [""])[0].split(","))
    except ValueError:
        return {"error": {"code": 400, "message": "Invalid location", "details": []}}
    best = min(read_csv("addresses.csv"), key=lambda a: math.hypot(float(a["x"]) - x, float(a["y"]) - y))
    if math.hypot(float(best["x"]) - x, float(best["y"]) - y) > MAX_DISTANCE:
        return {"error": {"code": 400, "message": "Unable to find address for the specified location.", "details": []}}
    address = {k: best[k] for k in ("Street", "Municipality", "PostalCode", "State")}
    address["Match_addr"] = "%s, %s, %s" % (best["Street"], best["Municipality"], best["PostalCode"])
    return {"address": address,
            "location": {"x": float(best["x"]), "y": float(best["y"]), "spatialReference": {"wkid": 32617}}}


def work_orders_xml():
    root = ET.Element("QueryDeficiencyWOsResponse")
    for row in read_csv("fme_workorders.csv"):
        record = ET.SubElement(root, "WORKORDER")
        for key, value in row.items():
            if value:
                ET.SubElement(record, key).text = value
    return b'<?xml version="1.0" encoding="UTF-8"?>\n' + ET.tostring(root)


class Handler(BaseHTTPRequestHandler):
    def send(self, code, body, content_type, headers=()):
        self.send_response(code)
        for name, value in headers:
            self.send_header(name, value)
        self.send_header("Content-Type", content_type)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def do_GET(self):
        url = urlsplit(self.path)
        if url.path == GEOCODE_PATH:
            self.send(200, json.dumps(reverse_geocode(parse_qs(url.query))).encode(), "application/json")
        elif url.path == FME_PATH:
            if not self.headers.get("Authorization", "").startswith("Basic "):
                self.send(401, b"Authentication required", "text/plain",
                          [("WWW-Authenticate", 'Basic realm="FME Server"')])
            else:
                self.send(200, work_orders_xml(), "text/xml")
        else:
            self.send_error(404)


if __name__ == "__main__":
    cert, key = sys.argv[1], sys.argv[2]
    server = ThreadingHTTPServer(("127.0.0.1", 443), Handler)
    context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
    context.load_cert_chain(cert, key)
    server.socket = context.wrap_socket(server.socket, server_side=True)
    server.serve_forever()
