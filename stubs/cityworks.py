#!/usr/bin/env python3
"""Stand-in for the CityWorks web service that the main window and the Web API dialog call.

Serves on 127.0.0.1:8085 (put http://127.0.0.1:8085/ in the URL box). Users, statuses, work
orders, problems and requests come from cityworks_seed.json; tokens, new and updated requests,
comments and attachments live in memory while it runs. Every reply is
{"Status": 0, "Message": "", "Value": ...}, or a non-zero Status with a message.
"""
import ast
import datetime
import json
import secrets
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from pathlib import Path
from urllib.parse import parse_qs, urlsplit

SEED = json.loads((Path(__file__).parent / "cityworks_seed.json").read_text())
PROBLEMS = {p["ProblemSid"]: p for p in SEED["problems"]}
REQUESTS = {r["RequestId"]: dict(r) for r in SEED["requests"]}
WORK_ORDERS = {w["WorkOrderId"]: w for w in SEED["workOrders"]}
TOKENS = {}
COMMENTS = []
ATTACHMENTS = []


class Failure(Exception):
    pass


def now():
    return datetime.datetime.now().replace(microsecond=0)


def parse_data(text):
    """The program sends JSON, or JSON-like text in single quotes."""
    if not text:
        return {}
    try:
        return json.loads(text)
    except ValueError:
        try:
            return ast.literal_eval(text)
        except (ValueError, SyntaxError):
            raise Failure("data is not valid JSON: " + text)


def request_record(req):
    problem = PROBLEMS[req["ProblemSid"]]
    rec = dict(req)
    rec.update(ProblemCode=problem["ProblemCode"], Description=problem["Description"],
               ReqCategory=problem["ReqCategory"])
    return rec


def find_request(request_id):
    try:
        return REQUESTS[int(request_id)]
    except (KeyError, ValueError, TypeError):
        raise Failure("Unknown request id: %s" % request_id)


def authenticate(data, login):
    user = next((u for u in SEED["users"] if u["LoginName"] == data.get("LoginName")), None)
    if user is None or user["Password"] != data.get("Password"):
        raise Failure("Invalid login name or password")
    created = now()
    token = {"TokenId": len(TOKENS) + 1, "LoginName": user["LoginName"], "Token": secrets.token_hex(16),
             "Created": created.isoformat(), "Expires": (created + datetime.timedelta(hours=8)).isoformat(),
             "LastUsed": created.isoformat()}
    TOKENS[token["Token"]] = token
    return token


def ids_in(data, key):
    return [str(i) for i in data.get(key) or []]


def wo_search(data, login):
    templates, statuses = ids_in(data, "WOTemplateIds"), ids_in(data, "Status")
    return [w["WorkOrderId"] for w in SEED["workOrders"]
            if (not templates or w["WOTemplateId"] in templates) and (not statuses or w["Status"] in statuses)]


def wo_by_ids(data, login):
    ids = ids_in(data, "WorkOrderIds")
    missing = [i for i in ids if i not in WORK_ORDERS]
    if missing:
        raise Failure("Unknown work order id: " + ", ".join(missing))
    return [WORK_ORDERS[i] for i in ids]


def sr_search(data, login):
    statuses = ids_in(data, "Status")
    return [r["RequestId"] for r in REQUESTS.values() if not statuses or r["Status"] in statuses]


def sr_by_ids(data, login):
    return [request_record(find_request(i)) for i in data.get("RequestIds") or []]


def sr_by_id(data, login):
    return request_record(find_request(data.get("RequestId")))


def sr_create(data, login):
    try:
        problem_sid = int(data.get("ProblemSid"))
    except (ValueError, TypeError):
        problem_sid = None
    if problem_sid not in PROBLEMS:
        raise Failure("Unknown problem SID: %s" % data.get("ProblemSid"))
    req = {"RequestId": max(REQUESTS) + 1, "DomainId": 1, "ProblemSid": problem_sid, "Status": "OPEN",
           "Details": "", "SRX": 0, "SRY": 0, "ProbDistrict": "", "WorkOrderId": "", "WONeeded": False,
           "OtherSystemId": "", "InitiatedBy": login, "DateTimeInit": now().isoformat()}
    REQUESTS[req["RequestId"]] = req
    return request_record(req)


def sr_update(data, login):
    req = find_request(data.get("RequestId"))
    for key in ("Details", "ProbLocation"):
        if key in data:
            req[key] = data[key]
    return request_record(req)


def add_comment(data, login):
    req = find_request(data.get("RequestId"))
    comment = {"CommentId": len(COMMENTS) + 1, "RequestId": req["RequestId"], "Comments": data.get("Comments") or "",
               "AuthorSid": login, "DateCreated": now().isoformat()}
    COMMENTS.append(comment)
    return comment


def add_attachment(data, login, files):
    req = find_request(data.get("RequestId"))
    if not files:
        raise Failure("No file was sent")
    name, content = files[0]
    att = {"Id": len(ATTACHMENTS) + 1, "RequestId": req["RequestId"], "Attachment": name,
           "Comments": data.get("Comments") or "", "AttachedBy": login, "DateTimeAttached": now().isoformat()}
    ATTACHMENTS.append((att, content))
    return att


ROUTES = {
    "/ams/workorder/statuses": lambda data, login: SEED["woStatuses"],
    "/ams/servicerequest/statuses": lambda data, login: SEED["srStatuses"],
    "/ams/workorder/search": wo_search,
    "/ams/workorder/byids": wo_by_ids,
    "/ams/servicerequest/search": sr_search,
    "/ams/servicerequest/byids": sr_by_ids,
    "/ams/servicerequest/byid": sr_by_id,
    "/ams/servicerequest/create": sr_create,
    "/ams/servicerequest/update": sr_update,
    "/ams/servicerequest/addcomments": add_comment,
}


def parse_multipart(body, content_type):
    """Fields and files of a multipart/form-data body; a part's headers may end in CRLF or LF."""
    boundary = content_type.split("boundary=", 1)[1].strip().strip('"').encode()
    fields, files = {}, []
    for part in body.split(b"--" + boundary)[1:]:
        if part.startswith(b"--"):
            break
        part = part[2:] if part.startswith(b"\r\n") else part[1:] if part.startswith(b"\n") else part
        ends = [(i, len(sep)) for sep in (b"\r\n\r\n", b"\n\n") for i in [part.find(sep)] if i >= 0]
        end, width = min(ends)
        headers, content = part[:end].decode("utf-8"), part[end + width:]
        content = content[:-2] if content.endswith(b"\r\n") else content
        disposition = next(h for h in headers.splitlines() if h.lower().startswith("content-disposition"))
        params = dict(p.strip().split("=", 1) for p in disposition.split(";")[1:] if "=" in p)
        name = params.get("name", "").strip('"')
        if "filename" in params:
            files.append((params["filename"].strip('"'), content))
        else:
            fields[name] = content.decode("utf-8")
    return fields, files


class Handler(BaseHTTPRequestHandler):
    def reply(self, status, message="", value=None):
        body = json.dumps({"Status": status, "Message": message, "Value": value}).encode()
        self.send_response(200)
        self.send_header("Content-Type", "application/json")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def handle_call(self, params, files=None):
        path = urlsplit(self.path).path.lower()
        try:
            data = parse_data(params.get("data", ""))
            if path == "/authentication/authenticate":
                return self.reply(0, "", authenticate(data, None))
            token = TOKENS.get(params.get("token", ""))
            if token is None or datetime.datetime.fromisoformat(token["Expires"]) < now():
                raise Failure("Invalid or expired token")
            token["LastUsed"] = now().isoformat()
            login = token["LoginName"]
            if path == "/ams/attachments/addrequestattachment":
                return self.reply(0, "", add_attachment(data, login, files or []))
            if path not in ROUTES:
                self.send_error(404)
                return
            self.reply(0, "", ROUTES[path](data, login))
        except Failure as failure:
            self.reply(1, str(failure))

    def do_GET(self):
        query = parse_qs(urlsplit(self.path).query)
        self.handle_call({k: v[0] for k, v in query.items()})

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        content_type = self.headers.get("Content-Type", "")
        if content_type.startswith("multipart/form-data"):
            fields, files = parse_multipart(body, content_type)
            self.handle_call(fields, files)
        else:
            query = parse_qs(body.decode("utf-8"))
            self.handle_call({k: v[0] for k, v in query.items()})


if __name__ == "__main__":
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 8085
    ThreadingHTTPServer(("127.0.0.1", port), Handler).serve_forever()
