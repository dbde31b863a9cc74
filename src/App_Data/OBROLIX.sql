-- The Tarjetas database (PostgreSQL), loaded afresh by run.sh.
-- usuario.rol: 1 empleado, 2 jefe inmediato, 3 gerente, 4 RRHH; a rol above 1 may be somebody's boss.
-- solicitud.estado: 1 pendiente del jefe inmediato, 2 pendiente del gerente, 3 pendiente de RRHH,
-- 4 aprobada, 5 rechazada.
-- Each sp_* gives the number of usuario or solicitud rows it changed or matched.

CREATE TABLE usuario (
    dpi text PRIMARY KEY, nombres text, apellidos text, apellidoc text, fecha timestamp,
    id_jefe text, correo text UNIQUE, rol integer, departamento text, password text);
CREATE TABLE permiso (id_permiso integer PRIMARY KEY, descripcion text);
CREATE TABLE solicitud (
    id_solicitud serial PRIMARY KEY, dpi text REFERENCES usuario, fecha_solicitud timestamp DEFAULT now(),
    fechai_permiso timestamp, fechaf_permiso timestamp, id_permiso integer REFERENCES permiso,
    observaciones text, estado integer);
CREATE TABLE bitacora (id_bitacora serial PRIMARY KEY, dpi text, fecha timestamp DEFAULT now(), descripcion text);

INSERT INTO permiso VALUES (1, 'Vacaciones'), (2, 'Enfermedad'), (3, 'Asuntos personales'), (4, 'Capacitación');

CREATE VIEW v_users AS SELECT dpi, nombres || ' ' || apellidos AS nombre, id_jefe FROM usuario;
CREATE VIEW v_jefes AS SELECT dpi, nombre FROM v_users JOIN usuario USING (dpi) WHERE rol > 1;
CREATE VIEW u_solicitud AS
    SELECT s.id_solicitud, u.nombre, s.dpi, s.fecha_solicitud, s.fechai_permiso, s.fechaf_permiso,
        p.descripcion, s.estado, s.observaciones
    FROM solicitud s JOIN v_users u USING (dpi) LEFT JOIN permiso p USING (id_permiso);
CREATE VIEW v_solicitudes_jefe AS SELECT * FROM u_solicitud WHERE estado = 1;
CREATE VIEW v_solicitudes_gerente AS SELECT * FROM u_solicitud WHERE estado = 2;
CREATE VIEW v_solicitudes_rrhh AS SELECT * FROM u_solicitud WHERE estado = 3;
CREATE VIEW v_solicitudes_final AS SELECT * FROM u_solicitud WHERE estado IN (4, 5);
CREATE VIEW v_bitacora AS SELECT b.id_bitacora, b.dpi, u.nombre, b.fecha, b.descripcion
    FROM bitacora b LEFT JOIN v_users u USING (dpi);

CREATE FUNCTION bitacora(pdpi text, pdescripcion text, n integer) RETURNS integer AS $$
BEGIN
    IF n > 0 THEN
        INSERT INTO bitacora (dpi, descripcion) VALUES (pdpi, pdescripcion);
    END IF;
    RETURN n;
END $$ LANGUAGE plpgsql;

-- Moves DPIC's requests from estado de to a; a rejection keeps its observaciones.
CREATE FUNCTION mover(dpij text, dpic text, de integer, a integer, obs text, texto text) RETURNS integer AS $$
DECLARE n integer;
BEGIN
    UPDATE solicitud SET estado = a, observaciones = coalesce(obs, observaciones) WHERE dpi = dpic AND estado = de;
    GET DIAGNOSTICS n = ROW_COUNT;
    RETURN bitacora(dpij, texto || ' la solicitud de ' || dpic, n);
END $$ LANGUAGE plpgsql;

CREATE FUNCTION sp_ingreso_usuario(pdpi text, pnombres text, papellidos text, papellidoc text, pfecha timestamp,
    pid_jefe text, pcorreo text, prol integer, pdepartamento text, dpij text) RETURNS integer AS $$
BEGIN
    INSERT INTO usuario VALUES (pdpi, pnombres, papellidos, papellidoc, pfecha, pid_jefe, pcorreo, prol, pdepartamento, pdpi);
    RETURN bitacora(dpij, 'registró al usuario ' || pdpi, 1);
END $$ LANGUAGE plpgsql;

CREATE FUNCTION sp_login(pcorreo text, ppassword text) RETURNS integer AS $$
DECLARE u text;
BEGIN
    SELECT dpi INTO u FROM usuario WHERE correo = pcorreo AND password = ppassword;
    RETURN bitacora(u, 'login', CASE WHEN u IS NULL THEN 0 ELSE 1 END);
END $$ LANGUAGE plpgsql;

CREATE FUNCTION sp_correo(pcorreo text) RETURNS integer AS $$
    SELECT count(*)::integer FROM usuario WHERE correo = pcorreo $$ LANGUAGE sql;

CREATE FUNCTION sp_pass(pdpi text, newp text, oldp text) RETURNS integer AS $$
DECLARE n integer;
BEGIN
    UPDATE usuario SET password = newp WHERE dpi = pdpi AND password = oldp;
    GET DIAGNOSTICS n = ROW_COUNT;
    RETURN bitacora(pdpi, 'cambió su contraseña', n);
END $$ LANGUAGE plpgsql;

CREATE FUNCTION sp_solicitud(pinicial timestamp, pfinal timestamp, pdpi text, pid_permiso integer, pobservaciones text)
    RETURNS integer AS $$
BEGIN
    INSERT INTO solicitud (dpi, fechai_permiso, fechaf_permiso, id_permiso, observaciones, estado)
        VALUES (pdpi, pinicial, pfinal, pid_permiso, pobservaciones, 1);
    RETURN bitacora(pdpi, 'solicitó un permiso', 1);
END $$ LANGUAGE plpgsql;

CREATE FUNCTION sp_ap_ji(dpij text, dpic text) RETURNS integer AS $$
BEGIN RETURN mover(dpij, dpic, 1, 2, NULL, 'el jefe inmediato aprobó'); END $$ LANGUAGE plpgsql;
CREATE FUNCTION sp_ap_gerente(dpij text, dpic text) RETURNS integer AS $$
BEGIN RETURN mover(dpij, dpic, 2, 3, NULL, 'el gerente aprobó'); END $$ LANGUAGE plpgsql;
CREATE FUNCTION sp_ap_rrhh(dpij text, dpic text) RETURNS integer AS $$
BEGIN RETURN mover(dpij, dpic, 3, 4, NULL, 'RRHH aprobó'); END $$ LANGUAGE plpgsql;
CREATE FUNCTION sp_rch_ji(dpij text, dpic text, obs text) RETURNS integer AS $$
BEGIN RETURN mover(dpij, dpic, 1, 5, obs, 'el jefe inmediato rechazó'); END $$ LANGUAGE plpgsql;
CREATE FUNCTION sp_rch_gerente(dpij text, dpic text, obs text) RETURNS integer AS $$
BEGIN RETURN mover(dpij, dpic, 2, 5, obs, 'el gerente rechazó'); END $$ LANGUAGE plpgsql;
CREATE FUNCTION sp_rch_rrhh(dpij text, dpic text, obs text) RETURNS integer AS $$
BEGIN RETURN mover(dpij, dpic, 3, 5, obs, 'RRHH rechazó'); END $$ LANGUAGE plpgsql;
